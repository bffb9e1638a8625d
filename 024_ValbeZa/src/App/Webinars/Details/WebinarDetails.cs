/*
 * Reuses every Webinar field and member unchanged and adds nothing of its own.
 */
using App.Webinars.Models;

namespace App.Webinars.Details
{
	internal class WebinarDetails : Webinar
	{
	}
}
