using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using LocalContact = Messenger.Shared.SystemTypes.LocalContact;

namespace Messenger.Platform
{
    /// <summary>
    /// The phone's address book, read through the platform: the head registers IAddressBookContacts in
    /// Dependency.Container; when that object also implements IAddressBook its members are used, else
    /// the stored copy of the address book (IAddressBook's default bodies).
    /// </summary>
    public static partial class AddressBookContacts
    {
        public interface IAddressBook
        {
            FSharpAsync<FSharpList<LocalContact>> GetAll() => Messenger.Shared.Storage.LocalContacts.getAllAsync();

            void DeleteContact(long peerId, FSharpOption<string> phone) { }

            void SyncAddressBook(IEnumerable<UserEntry> entries) { }
        }

        sealed class StoredAddressBook : IAddressBook { }

        static IAddressBook current =>
            (Dependency.Container.deps.TryGetValue(typeof(IAddressBookContacts), out object f)
                ? ((FSharpFunc<Unit, Dependency.IDependency<IAddressBookContacts>>)f).Invoke(null).Dependency as IAddressBook
                : null) ?? new StoredAddressBook();

        public static FSharpAsync<FSharpList<LocalContact>> getAll() => current.GetAll();

        public static void deleteContact(long peerId, FSharpOption<string> phone) => current.DeleteContact(peerId, phone);

        public static void syncAddressBook(IEnumerable<UserEntry> entries) => current.SyncAddressBook(entries);
    }
}
