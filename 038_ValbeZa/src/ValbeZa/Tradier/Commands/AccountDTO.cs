/*
 * Plain data classes that mirror an account reply. An account carries identity, flags, balances,
 * positions and a history. Positions and history each hold a single DTOWrapper of PositionDTO or
 * EventDTO items. An event carries amount, date and type, plus optional adjustment, journal or
 * trade details. Lower-case member names are kept as written, since they may be matched to data
 * keys by name.
 */
using System;
using Nevron.Presentation;
using System.Runtime.CompilerServices;

namespace ValbeZa.Tradier.Commands
{
	public class AccountDTO
	{
		/// <summary>
		/// Unlike every other member here, history is a public field rather than a property.
		/// </summary>
		public AccountHistoryDTO history;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AccountDTO()
		{
		}

		public String account_number { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public String classification { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		/// <summary>
		/// Left false when never set.
		/// </summary>
		public Boolean day_trader { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		/// <summary>
		/// Left 0 when never set.
		/// </summary>
		public int option_level { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public String status { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public String type { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		/// <summary>
		/// Being a non-nullable DateTime, this holds DateTime.MinValue until something sets it.
		/// </summary>
		public DateTime last_update_date { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public AccountBalancesDTO balances { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public PositionsDTO positions { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
	}

	/// <summary>
	/// Wraps the positions under one member named position.
	/// </summary>
	public class PositionsDTO
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PositionsDTO()
		{
		}

		public DTOWrapper<PositionDTO> position { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
	} 

	public class AccountHistoryDTO
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AccountHistoryDTO()
		{
		}

		/// <summary>
		/// The @ prefix lets the C# keyword event serve as the property name.
		/// </summary>
		public DTOWrapper<EventDTO> @event { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
	}

	public class EventDTO
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EventDTO()
		{
		}

		/// <summary>
		/// A Double, so fractional amounts are held with binary floating-point rounding.
		/// </summary>
		public Double amount { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public DateTime date { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public String type { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public AdjustmentEventDTO adjustment { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public JournalEventDTO journal { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public TradeEventDTO trade { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
	}

	/// <summary>
	/// Has the same two members as AdjustmentEventDTO but is a separate type, so one cannot be
	/// assigned to the other.
	/// </summary>
	public class JournalEventDTO
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JournalEventDTO()
		{
		}

		public String description { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public Double quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
	}

	/// <summary>
	/// Detail for an event's adjustment member, holding a description and a fractional quantity.
	/// </summary>
	public class AdjustmentEventDTO
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AdjustmentEventDTO()
		{
		}

		public String description { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public Double quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
	} 
}
