/*
 * Bridges .NET-style event subscription to a COM connection point. Each add_ method looks up the
 * connection point on the wrapped container only when needed, creates a new
 * _IDataStreamEvents_SinkHelper, advises it, and stores the returned cookie next to the handler.
 * Each remove_ method finds the first helper holding an equal delegate for its event and unadvises
 * it by cookie. If that helper was the last one in the list, the method also releases the
 * connection point and drops the list, so the next add starts over with Init. All add and remove
 * methods lock on the instance, so one thread at a time changes the shared list and connection
 * point.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
 using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace ObdeVioRTLib
{
	/// <summary>
	/// Managed wrapper class for the interface _IDataStreamEvents
	/// </summary>
	[ComVisible(false)]
	internal sealed partial class _IDataStreamEvents_EventProvider:_IDataStreamEvents_Event, System.IDisposable
  {
		/// <summary>
		/// Set once by the constructor and read only by Init, which uses it to look up the
		/// connection point again whenever the previous one was released.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per active subscription in subscription order, mixing helpers for
		/// all events. It is null before the first add and after the last remove, and the remove_
		/// methods treat null as "nothing subscribed".
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until Init succeeds and again after the last subscription is removed. The add_
		/// methods test it to decide whether Init must run.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Use this function to Initialize the CP.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp=null;
      // The identifier of the event interface to connect to, built from 16 raw bytes. The Guid
      // constructor rejects an array of any other length.
      Guid tmpGuid=new Guid(new Byte[]{126,
216,
124,
221,
60,
174,
211,
17,
128,
254,
0,
16,
90,
102,
251,
55});
			// Asks the container for the connection point matching that identifier. If this
			// throws, m_ConnectionPoint stays null and the list is not created, so the next add_
			// call runs Init again.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid,out tmp);
			m_ConnectionPoint=(System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
			// Init runs only while m_ConnectionPoint is null, which happens on the first add or
			// after the last remove has nulled both fields, so a new empty list never replaces
			// live helpers.
			m_aEventSinkHelpers=new System.Collections.ArrayList();
		}

	/// <summary>
	/// Method for hooking up the event Bezahlt
	/// </summary>
	public void add_Bezahlt(_IDataStreamEvents_BezahltEventHandler handler)
	{
		// Locking on the instance makes Init, Advise and the list update one step with respect to
		// every other add_ and remove_ method.
		lock(this)
		 {
			// The first subscription to any event, or the first one after everything was
			// unsubscribed, looks up the connection point here.
			if(m_ConnectionPoint==null)Init();
			// Every subscription gets its own helper and its own Advise call, even when another
			// handler is already connected. Adding the same handler twice gives two helpers with
			// two cookies.
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			// If Advise throws, the helper never reaches the list, so every helper in the list
			// holds a real cookie.
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			// remove_Bezahlt later passes this cookie to Unadvise to end exactly this
			// subscription.
			sinkHelper.m_dwCookie=cookie;
			// remove_Bezahlt finds this helper by comparing this field with its argument.
			sinkHelper.m_BezahltDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event Bezahlt
	/// </summary>
	public void remove_Bezahlt(_IDataStreamEvents_BezahltEventHandler handler)
	{
		lock(this)
		 {
			// Without a list there is no connection point either, so removing a handler that was
			// never added, or removing after the last subscription ended, does nothing.
			if(m_aEventSinkHelpers==null)return;
			// cnt is the count before any removal. The loop stops right after the first RemoveAt,
			// so the shifted indexes do not matter.
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				// Delegates compare equal when they wrap the same method on the same target, so a
				// newly built delegate for the same method still matches. The null test keeps
				// Equals off helpers whose Bezahlt field is unset.
				if((helper.m_BezahltDelegate!=null) && (helper.m_BezahltDelegate.Equals(handler)))
				 {
					// Only the first match is removed, so a handler added twice needs two remove
					// calls.
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					// cnt counts the list before RemoveAt, so this branch runs only when the list
					// is now empty. Example: one Bezahlt handler is subscribed, so cnt is 1; after
					// removal the connection point is released. If a Brief handler were also
					// subscribed, cnt would be 2 and the connection point would stay.
					if(cnt<=1)
					 {
					  // Releases the managed wrapper's reference to the connection point. This
					  // must happen before the field is nulled, because the reference is lost
					  // afterwards.
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  // Dropping the list makes later remove_ calls return early until an add_
					  // call rebuilds it through Init.
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event Brief
	/// </summary>
	public void add_Brief(_IDataStreamEvents_BriefEventHandler handler)
	{
		lock(this)
		 {
			// Brief shares the single connection point with every other event, so this runs Init
			// only if no event currently has a subscriber.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			// The cookie identifies this Brief subscription alone; the connection point hands out
			// one per Advise call.
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			sinkHelper.m_BriefDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event Brief
	/// </summary>
	public void remove_Brief(_IDataStreamEvents_BriefEventHandler handler)
	{
		lock(this)
		 {
			// Same early exit as the other remove_ methods: no list means no subscription of any
			// event.
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				// The null test skips helpers whose Brief field is unset before Equals is called.
				if((helper.m_BriefDelegate!=null) && (helper.m_BriefDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					// The connection point is released only when this Brief helper was the single
					// entry left across all events.
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event Geld
	/// </summary>
	public void add_Geld(_IDataStreamEvents_GeldEventHandler handler)
	{
		lock(this)
		 {
			// Geld subscribers trigger Init the same way, whichever event came first.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			// The helper is already advised and holds its cookie before the handler is stored and
			// the helper is listed.
			sinkHelper.m_GeldDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event Geld
	/// </summary>
	public void remove_Geld(_IDataStreamEvents_GeldEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			// Walks the list from the front, so the oldest matching Geld subscription is the one
			// removed.
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				if((helper.m_GeldDelegate!=null) && (helper.m_GeldDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					// Unadvise uses the stored cookie; the handler itself is never passed to COM.
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event BriefMT
	/// </summary>
	public void add_BriefMT(_IDataStreamEvents_BriefMTEventHandler handler)
	{
		lock(this)
		 {
			// Adding a BriefMT handler after all earlier handlers were removed reconnects here
			// through Init.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			// This field is the one remove_BriefMT compares against.
			sinkHelper.m_BriefMTDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event BriefMT
	/// </summary>
	public void remove_BriefMT(_IDataStreamEvents_BriefMTEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				// Helpers created by the other add_ methods are skipped by this test before Equals
				// runs.
				if((helper.m_BriefMTDelegate!=null) && (helper.m_BriefMTDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					if(cnt<=1)
					 {
					  // Reached only when the removed BriefMT helper was the last subscription of
					  // any kind.
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event GeldMT
	/// </summary>
	public void add_GeldMT(_IDataStreamEvents_GeldMTEventHandler handler)
	{
		lock(this)
		 {
			// The connection point found here is shared with every other event's helpers.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			// remove_GeldMT matches on this field.
			sinkHelper.m_GeldMTDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event GeldMT
	/// </summary>
	public void remove_GeldMT(_IDataStreamEvents_GeldMTEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			// If no helper matches, the loop ends without changes and the connection point stays.
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				if((helper.m_GeldMTDelegate!=null) && (helper.m_GeldMTDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event Status
	/// </summary>
	public void add_Status(_IDataStreamEvents_StatusEventHandler handler)
	{
		lock(this)
		 {
			// Status subscriptions also run Init only while the shared connection point is null.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			// remove_Status later finds this helper through this field.
			sinkHelper.m_StatusDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event Status
	/// </summary>
	public void remove_Status(_IDataStreamEvents_StatusEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				// Only a helper carrying an equal Status delegate matches.
				if((helper.m_StatusDelegate!=null) && (helper.m_StatusDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					// Example: two Status handlers are subscribed, so cnt is 2 and the first
					// removal keeps the connection point. The second removal sees cnt 1 and
					// releases it.
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event AktuellMeldung
	/// </summary>
	public void add_AktuellMeldung(_IDataStreamEvents_AktuellMeldungEventHandler handler)
	{
		lock(this)
		 {
			// The first AktuellMeldung subscriber may be the one that sets up the connection.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			// remove_AktuellMeldung compares this field with its argument.
			sinkHelper.m_AktuellMeldungDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event AktuellMeldung
	/// </summary>
	public void remove_AktuellMeldung(_IDataStreamEvents_AktuellMeldungEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				if((helper.m_AktuellMeldungDelegate!=null) && (helper.m_AktuellMeldungDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					// Leaves the connection point alive while other subscriptions remain in the
					// list.
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event OpenInterest
	/// </summary>
	public void add_OpenInterest(_IDataStreamEvents_OpenInterestEventHandler handler)
	{
		lock(this)
		 {
			// OpenInterest follows the same order: Init if needed, Advise, cookie, handler, list.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			sinkHelper.m_OpenInterestDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event OpenInterest
	/// </summary>
	public void remove_OpenInterest(_IDataStreamEvents_OpenInterestEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			// Count is read inside the lock, so no other add_ or remove_ call can change it during
			// the loop.
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				if((helper.m_OpenInterestDelegate!=null) && (helper.m_OpenInterestDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event KorrekturOpen
	/// </summary>
	public void add_KorrekturOpen(_IDataStreamEvents_KorrekturOpenEventHandler handler)
	{
		lock(this)
		 {
			// A new helper is created even if this KorrekturOpen handler is already subscribed.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			sinkHelper.m_KorrekturOpenDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event KorrekturOpen
	/// </summary>
	public void remove_KorrekturOpen(_IDataStreamEvents_KorrekturOpenEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				// An equal delegate is matched; an unequal one leaves the list unchanged.
				if((helper.m_KorrekturOpenDelegate!=null) && (helper.m_KorrekturOpenDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event KorrekturHigh
	/// </summary>
	public void add_KorrekturHigh(_IDataStreamEvents_KorrekturHighEventHandler handler)
	{
		lock(this)
		 {
			// KorrekturHigh shares the connection point and list with all other events.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			sinkHelper.m_KorrekturHighDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event KorrekturHigh
	/// </summary>
	public void remove_KorrekturHigh(_IDataStreamEvents_KorrekturHighEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				if((helper.m_KorrekturHighDelegate!=null) && (helper.m_KorrekturHighDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					// Unadvise runs after RemoveAt. If it throws, the helper is already gone from
					// the list.
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event KorrekturLow
	/// </summary>
	public void add_KorrekturLow(_IDataStreamEvents_KorrekturLowEventHandler handler)
	{
		lock(this)
		 {
			// The KorrekturLow path also triggers Init lazily.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			sinkHelper.m_KorrekturLowDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event KorrekturLow
	/// </summary>
	public void remove_KorrekturLow(_IDataStreamEvents_KorrekturLowEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				if((helper.m_KorrekturLowDelegate!=null) && (helper.m_KorrekturLowDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					// Both fields are reset together, keeping the rule that the list and
					// connection point are null at the same time.
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event KorrekturVolume
	/// </summary>
	public void add_KorrekturVolume(_IDataStreamEvents_KorrekturVolumeEventHandler handler)
	{
		lock(this)
		 {
			// KorrekturVolume subscriptions use the same lazy Init.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			sinkHelper.m_KorrekturVolumeDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event KorrekturVolume
	/// </summary>
	public void remove_KorrekturVolume(_IDataStreamEvents_KorrekturVolumeEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				// Checks the KorrekturVolume field only and ignores the other delegate fields.
				if((helper.m_KorrekturVolumeDelegate!=null) && (helper.m_KorrekturVolumeDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event IndiKurs
	/// </summary>
	public void add_IndiKurs(_IDataStreamEvents_IndiKursEventHandler handler)
	{
		lock(this)
		 {
			// IndiKurs follows the shared add sequence.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			sinkHelper.m_IndiKursDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event IndiKurs
	/// </summary>
	public void remove_IndiKurs(_IDataStreamEvents_IndiKursEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				if((helper.m_IndiKursDelegate!=null) && (helper.m_IndiKursDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					// An empty list triggers release even if other events were subscribed earlier
					// and removed.
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event News
	/// </summary>
	public void add_News(_IDataStreamEvents_NewsEventHandler handler)
	{
		lock(this)
		 {
			// News subscriptions reconnect through Init when nothing is subscribed.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			sinkHelper.m_NewsDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event News
	/// </summary>
	public void remove_News(_IDataStreamEvents_NewsEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				// The oldest equal News delegate is removed first.
				if((helper.m_NewsDelegate!=null) && (helper.m_NewsDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event Reload
	/// </summary>
	public void add_Reload(_IDataStreamEvents_ReloadEventHandler handler)
	{
		lock(this)
		 {
			// Reload shares the single connection point and cookie scheme.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			sinkHelper.m_ReloadDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event Reload
	/// </summary>
	public void remove_Reload(_IDataStreamEvents_ReloadEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				if((helper.m_ReloadDelegate!=null) && (helper.m_ReloadDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					// The release happens inside the lock, so a concurrent add_ cannot use the
					// connection point while it is being released.
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
	/// <summary>
	/// Method for hooking up the event ExEvent
	/// </summary>
	public void add_ExEvent(_IDataStreamEvents_ExEventEventHandler handler)
	{
		lock(this)
		 {
			// ExEvent subscriptions start the connection the same way.
			if(m_ConnectionPoint==null)Init();
			_IDataStreamEvents_SinkHelper sinkHelper=new _IDataStreamEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(sinkHelper,out cookie);
			sinkHelper.m_dwCookie=cookie;
			sinkHelper.m_ExEventDelegate=handler;
			m_aEventSinkHelpers.Add(sinkHelper);
		}
	}
	/// <summary>
	/// Method for unhooking up the event ExEvent
	/// </summary>
	public void remove_ExEvent(_IDataStreamEvents_ExEventEventHandler handler)
	{
		lock(this)
		 {
			if(m_aEventSinkHelpers==null)return;
			int cnt=m_aEventSinkHelpers.Count;
			for (int i=0;i<cnt;i++)
			{
				_IDataStreamEvents_SinkHelper helper=(_IDataStreamEvents_SinkHelper)m_aEventSinkHelpers[i];
				// Matches by delegate equality, like every other remove_ method.
				if((helper.m_ExEventDelegate!=null) && (helper.m_ExEventDelegate.Equals(handler)))
				 {
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					if(cnt<=1)
					 {
					  System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					  m_ConnectionPoint=null;
					  m_aEventSinkHelpers=null;
					 }
					break;
				}
			}
		}
	}
		/// <summary>
		/// Constructor for the managed wrapper object for the interface _IDataStreamEvents. 
		/// </summary>
		/// <param name="container">
		/// Reference to the connection point container owning this sink.
		/// </param>
		public _IDataStreamEvents_EventProvider(Object container)
		{
			// The cast queries the object for the container interface and throws
			// InvalidCastException if the object lacks it. No connection point is looked up until
			// the first add_ call.
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		/// <summary>
		/// Dispose the object. 
		/// </summary>
		public void Dispose()
		{
			// Runs the finalization logic directly. The following call tells the runtime not to
			// run it again when the object is collected.
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
}
