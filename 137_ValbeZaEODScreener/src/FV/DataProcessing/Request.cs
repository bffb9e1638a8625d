/*
 * Identifies one screener download by its URL, columns and symbol set, and carries a mutable
 * cancel flag. Equals and GetHashCode ignore column order, symbol order and Canceled, so two
 * requests built the same way key the same entry in Requester's result cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.API;
using ValbeZa.EODScreener.FV.Columns;

namespace ValbeZa.EODScreener.FV.DataProcessing
{
	internal sealed class Request
	{
		private readonly Uri uri;
		private readonly IList<ReportColumn> columns;
		private readonly HashSet<string> instruments;

		private bool canceled;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Request(Uri uri, IList<ReportColumn> columns, HashSet<string> filterSymbols)
		{
			if (uri == null) throw new ArgumentNullException(nameof(uri));
			if (columns == null) throw new ArgumentNullException(nameof(columns));
			if (filterSymbols == null) throw new ArgumentNullException(nameof(filterSymbols));

			this.uri = uri;
			this.columns = columns;
			// The set is kept by reference; changing it later changes the hash of a Request
			// already used as a dictionary key.
			instruments = filterSymbols;
		}

		public Uri Uri
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return uri; }
		}

		public IList<ReportColumn> Columns
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return columns; }
		}

		public HashSet<string> FilterSymbols
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return instruments; }
		}

		/// <summary>
		/// Not part of equality; Requester.StopDownloadingData sets it and the paging loop reads
		/// it.
		/// </summary>
		public bool Canceled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return canceled; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { canceled = value; }
		}
		/// <summary>
		/// XOR of per-name hashes does not depend on order, which matches Equals. A name listed
		/// twice cancels itself out, contributing 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
			=> uri.GetHashCode()
			   ^ columns.Aggregate(0, (v, c) => v ^ c.Name.GetHashCode())
			   ^ instruments.Aggregate(0, (v, s) => v ^ s.GetHashCode());

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			var request = obj as Request;

			return request != null && uri.Equals(request.uri)
				&& columns.Select(c => c.Name).OrderBy(c => c).SequenceEqual(request.columns.Select(c => c.Name).OrderBy(c => c))
				&& instruments.OrderBy(s => s).SequenceEqual(request.instruments.OrderBy(s => s));
		}
	}
}
