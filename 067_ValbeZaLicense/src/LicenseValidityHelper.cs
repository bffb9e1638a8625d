/*
 * Keeps a LicenseValidator passed to its constructor. Alongside it are a PinRequest, a backing
 * delegate for its event, a per-address cache of boolean results and two compiled,
 * case-insensitive patterns applied to email text. The nested ValidateMode enum offers two modes,
 * License and Email, taken by the private dialog method.
 */
using System;
using ValbeZa.Helper;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using ValbeZa.Helper.Extensions;
using System.Text.RegularExpressions;
using ValbeZa.License.Licensing;
using System.Runtime.CompilerServices;

namespace ValbeZa.License
{
    internal sealed class LicenseValidityHelper
    {
        internal TimeSpan RequestExpiry { [MethodImpl(MethodImplOptions.NoInlining)] get { return default; } }
        internal ICore Core { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }
        internal PinRequest Request { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] private set { } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseValidityHelper(LicenseValidator licenseValidator) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CheckLicenseValidity() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool CheckEmailValidity(string email) { return default; }
        internal event EventHandler RequestPinEmailSent { [MethodImpl(MethodImplOptions.NoInlining)] add { } [MethodImpl(MethodImplOptions.NoInlining)] remove { } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetMaskedEmail(string email) { return null; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendPinConfirmationRequest(string userEmail) { }

        /// <summary>
        /// The match must follow three word characters and be followed by three word characters and
        /// '@'. Because lookaround text is not part of the match, the first three and last three
        /// characters of the local part stay outside it.
        /// </summary>
        private static readonly Regex LocalPartMaskRegex = new Regex(@"(?<=[\w]{3})[\w-\._\+%]*(?=[\w]{3}@)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// The domain pattern needs three word characters before the match and a '.' directly after
        /// it. The {0} quantifier matches nothing, so only the dot is required.
        /// </summary>
        private static readonly Regex DomainMaskRegex = new Regex(@"(?<=[\w]{3})[\w-\+%]*(?=[\w]{0}[.])", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private PinRequest request;
        private EventHandler requestPinEmailSent;
        private readonly LicenseValidator licenseValidator;
        /// <summary>
        /// The two modes carry explicit int values, License 0 and Email 1, so casts to and from int
        /// stay fixed if the members are reordered.
        /// </summary>
        internal enum ValidateMode : int
        {
            License = 0,
            Email = 1
        }

        /// <summary>
        /// Fixed at 3 for every instance, since this readonly field is set only by its initializer.
        /// </summary>
        private readonly int maxAttempts = 3;
        /// <summary>
        /// Keys use the default string comparer, which is ordinal and case-sensitive, so addresses
        /// that differ only in letter case are cached separately.
        /// </summary>
        private readonly Dictionary<string, bool> emailValidationCache = new Dictionary<string, bool> { };
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateEmail(string email) { return default; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DialogResult ShowValidationDialog(ValidateMode mode, string value) { return default; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunLicenseCheck() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunEmailCheck() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Version GetLastVersionFromRegistry() { return null; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveVersionToRegistry(Version version) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleVersionChange(Version version) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleException(Exception exception) { }
    }
}
