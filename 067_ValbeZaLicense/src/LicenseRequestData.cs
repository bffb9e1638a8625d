/*
 * Holds the contact, address and key details of a license request in a sealed class with a public
 * parameterless constructor. Each property has a getter and setter, except the read-only FullName.
 * The backing fields start with fixed defaults: the email, name and language fields are null, the
 * company-through-zip fields are empty strings, isNew is true and isAccountNeeded is false.
 */
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace ValbeZa.License
{
    internal sealed class LicenseRequestData
    {
        /// <summary>
        /// The empty constructor leaves every field at the initializer value declared below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseRequestData() { }
        public string Email { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string FirstName { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string LastName { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        /// <summary>
        /// FullName has a getter but no setter, so it cannot be assigned directly, unlike every
        /// other property in this class.
        /// </summary>
        public string FullName { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }
        public string LanguageCode { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string Language { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public bool IsAccountNeeded { [MethodImpl(MethodImplOptions.NoInlining)] get { return default; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string UserCompany { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string Account { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string KeyType { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string AppType { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string LimitedTo { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string ActivationKey { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public bool IsNew { [MethodImpl(MethodImplOptions.NoInlining)] get { return default; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string Requestor { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string EmailingGroups { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string Country { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string City { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string Address { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public string Zip { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// email, firstName, lastName, languageCode and language start as null, unlike the fields
        /// from userCompany on, so the two groups behave differently under a null check.
        /// </summary>
        private string email = null;
        private string firstName = null;
        private string lastName = null;
        private string languageCode = null;
        private string language = null;
        /// <summary>
        /// isAccountNeeded starts false.
        /// </summary>
        private bool isAccountNeeded = false;
        /// <summary>
        /// userCompany through zip start as empty strings rather than null, so string members such
        /// as Length can be read on a fresh instance's fields without a null check.
        /// </summary>
        private string userCompany = @"";
        private string account = @"";
        private string keyType = @"";
        private string appType = @"";
        private string limitedTo = @"";
        private string activationKey = @"";
        /// <summary>
        /// isNew is the only field here that starts true; the one other bool, isAccountNeeded,
        /// starts false.
        /// </summary>
        private bool isNew = true;
        private string requestor = @"";
        private string emailingGroups = @"";
        private string country = @"";
        private string city = @"";
        private string address = @"";
        private string zip = @"";
    }
}
