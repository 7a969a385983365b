/*
 * Holds static state shared by the message entity code: the lazily built TLD set and the scheme
 * prefixes, stored as ReadOnlyMemory<char>.
 */
using System;
using System.Collections.Generic;
using Messenger.Shared.MessageEntity;
using Microsoft.FSharp.Control;

namespace Messenger.Shared.StartupCode
{
	internal static class LinkData
	{
		/// <summary>
		/// The factory runs only on the first read of Value, so the TLD set is not built when the
		/// type initializes.
		/// </summary>
		internal static readonly Lazy<HashSet<string>> TldSet = LazyExtensions.Create<HashSet<string>>(new TLD.TldSetFactory());
		internal static readonly ReadOnlyMemory<char> HttpPrefix = "http://".AsMemory();
		internal static readonly ReadOnlyMemory<char> FtpPrefix = "ftp://".AsMemory();
		internal static readonly ReadOnlyMemory<char> HttpsPrefix = "https://".AsMemory();
		internal static readonly ReadOnlyMemory<char> TcpPrefix = "tcp://".AsMemory();
		internal static readonly ReadOnlyMemory<char>[] SchemePrefixes = new[] { MessageEntityParser.Constants.http, MessageEntityParser.Constants.ftp, MessageEntityParser.Constants.https };
		internal static int PrefixIndex;
	}
}
