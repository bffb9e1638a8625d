using System;
using System.Collections.Generic;
using ValbeZa.Plugins.ZendaRia.Models;

namespace ProfileEvents
{
	/// <summary>
	/// Event payload with the profile context, the account, and two profile lists. Each property is
	/// a plain get/set with no null check and no copying.
	/// </summary>
	class ProfileEventArgs : EventArgs
	{
		ProfileContexts.ProfileContext context;
		ProfileAccounts.ProfileAccount account;
		List<IZendaRiaProfile> profileList;
		List<IZendaRiaProfile> profileHistory;

		public ProfileContexts.ProfileContext Context
		{
			get
			{
				return context;
			}
			set
			{
				context = value;
			}
		}

		public ProfileAccounts.ProfileAccount Account
		{
			get
			{
				return account;
			}
			set
			{
				account = value;
			}
		}

		/// <summary>
		/// The list is passed by reference, so a handler that changes it changes the raiser's list
		/// too. The same applies to ProfileHistory.
		/// </summary>
		public List<IZendaRiaProfile> ProfileList
		{
			get
			{
				return profileList;
			}
			set
			{
				profileList = value;
			}
		}

		public List<IZendaRiaProfile> ProfileHistory
		{
			get
			{
				return profileHistory;
			}
			set
			{
				profileHistory = value;
			}
		}
	}
}
