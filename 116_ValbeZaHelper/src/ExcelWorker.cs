/*
 * Static spreadsheet helpers; GetRealColumnName maps an integer to the name of the Excel interop
 * XlListDataType member with that value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Runtime.CompilerServices;
using ValbeZa.Helper;

namespace ValbeZa.Helper
{
	public static class ExcelWorker
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void Export2Excel(object[,] data, ISynchronizeInvoke synchronize, Action<Exception> logger)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static string GetRealColumnName(int n)
		{
			// Enum.GetName returns null when n matches no member, so an unknown number yields null
			// rather than an exception.
			return Enum.GetName(typeof(Microsoft.Office.Interop.Excel.XlListDataType), n);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static List<string> ReadColumnValues(string filepath, string column, int worksheetNum = 1)
		{
			return null;
		}
	}
}
