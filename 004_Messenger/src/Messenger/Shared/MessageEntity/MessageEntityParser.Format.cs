/*
 * Finds the @mentions and links in a typed message and returns the text with their entities. It
 * splits the text on whitespace and trims trailing punctuation off each word. A word is a mention
 * when it is '@' followed only by letters, digits or underscores. It is a link when it starts with
 * a scheme prefix and has more after it, or when the part before its first slash ends in a dot and
 * a top-level domain from TLD's set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Messenger.Shared.StartupCode;
using MtProto.Api.Scheme.Common;
using SchemeEntity = MtProto.Api.Scheme.Common.MessageEntity;

namespace Messenger.Shared.MessageEntity
{
	/// <summary>
	/// Finds the entities of a typed message: links (with a scheme, or a bare domain ending in a
	/// known top-level domain) and @mentions. Offsets and lengths count UTF-16 units.
	/// </summary>
	public static class MessageEntityParser
	{
		public static class Constants
		{
			public static ReadOnlyMemory<char> http => LinkData.HttpPrefix;
			public static ReadOnlyMemory<char> ftp => LinkData.FtpPrefix;
			public static ReadOnlyMemory<char> https => LinkData.HttpsPrefix;
		}

		static bool isLink(string word)
		{
			foreach (var prefix in LinkData.SchemePrefixes)
				if (word.Length > prefix.Length && word.StartsWith(prefix.ToString(), StringComparison.OrdinalIgnoreCase)) return true;
			var host = word.Split('/')[0];
			var dot = host.LastIndexOf('.');
			// The dot must have text on both sides. For "site.org/a" the host is "site.org", and
			// "org" is looked up ignoring case.
			return dot > 0 && dot < host.Length - 1 && TLD.tldSet.Value.Contains(host.Substring(dot + 1));
		}

		public static Tuple<string, SchemeEntity[], MessageEntityMentionName[]> format(string text)
		{
			var entities = new List<SchemeEntity>();
			var i = 0;
			while (i < text.Length)
			{
				if (char.IsWhiteSpace(text[i])) { i++; continue; }
				var start = i;
				while (i < text.Length && !char.IsWhiteSpace(text[i])) i++;
				// Only the end is trimmed, so the entity still begins at start. In "see site.org."
				// the url covers "site.org".
				var word = text.Substring(start, i - start).TrimEnd('.', ',', '!', '?', ')', ';', ':');
				if (word.Length > 1 && word[0] == '@' && word.Skip(1).All(c => char.IsLetterOrDigit(c) || c == '_'))
					entities.Add(SchemeEntity.NewMessageEntityMention(new MessageEntityMention(start, word.Length)));
				else if (isLink(word))
					entities.Add(SchemeEntity.NewMessageEntityUrl(new MessageEntityUrl(start, word.Length)));
			}
			return Tuple.Create(text, entities.ToArray(), new MessageEntityMentionName[0]);
		}
	}
}
