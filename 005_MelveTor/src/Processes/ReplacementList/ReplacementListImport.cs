/*
 * Reads replacement-list rows from the "ReplacementList" sheet of an Excel file into
 * ReplacementListModels. The header row decides whether the optional Type column is present. Data
 * rows are read from row 2 until the first row in which every cell is empty. A missing file and
 * cell-read errors go into StatusList, while other exceptions are passed to the completion event.
 * The workbook is closed and Excel quit whether or not an error occurs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MelveTor.Tools;
using static System.ExceptionExtensions;
using System.Linq;
using static System.ObjectExtensions;
using static System.StringExtensions;

namespace MelveTor.Processes.ReplacementList
{
	public class ReplacementListImport : BProcess
	{
		private readonly string _filePath;

		private bool _includeEnumValue;

		public StatusList StatusList { get; private set; }

		public List<ReplacementListModel> ReplacementListModels { get; private set; }

		public ReplacementListImport(string filePath)
		{
			_filePath = filePath;
			StatusList = new StatusList();
			ReplacementListModels = new List<ReplacementListModel>();
		}

		public override void Run()
		{
			if (!File.Exists(_filePath))
			{
				StatusList.AddError(string.Format("File {0} does not exist", _filePath));
				// Completes without an exception, so callers must check StatusList to see the
				// missing-file error.
				OnProcessCompleted(new ProcessCompletedEventArgs(null, null, CancellationPending));
				return;
			}

			ExcelApplication excelApp = null;
			ExcelWorkbook workbook = null;
			Exception exception = null;

			try
			{
				excelApp = new ExcelApplication();
				workbook = excelApp.Open(_filePath);
				ExcelSheet worksheet = workbook.WorkSheets.GetWorksheet("ReplacementList");

				//Get the header row
				int row = 1;
				string[] headers = ReadValues(worksheet, row++, 4);
				// With the Type column, the fourth header is "Old Value"; without it, the fourth
				// header is "New Value". This one cell therefore tells apart the two layouts that
				// ReplacementListExport writes.
				_includeEnumValue = headers[3] == "Old Value";

				//Read the models
				ReplacementListModel model;
				// The first fully blank row ends the import, so any rows after a gap are not read.
				while (ReadModel(worksheet, row++, out model))
				{
					ReplacementListModels.Add(model);
				}
			}
			catch (Exception ex)
			{
				exception = ex;
			}
			finally
			{
				if (workbook != null)
					workbook.Close();
				if (excelApp != null)
					excelApp.Quit();
			}

			OnProcessCompleted(new ProcessCompletedEventArgs(null, exception, CancellationPending));
		}

		private bool ReadModel(ExcelSheet worksheet, int row, out ReplacementListModel model)
		{
			model = new ReplacementListModel();
			bool hasValues = false;
			int col = 0;
			string[] values = ReadValues(worksheet, row, _includeEnumValue ? 5 : 4);
			// Each assignment runs regardless of the others, and hasValues becomes true if any
			// cell in the row has text.
			hasValues |= (model.TableName = values[col++]).HasValue();
			hasValues |= (model.ColumnName = values[col++]).HasValue();
			if (_includeEnumValue)
				hasValues |= (model.EnumValue = values[col++]).HasValue();
			hasValues |= (model.OldValue = values[col++]).HasValue();
			hasValues |= (model.NewValue = values[col++]).HasValue();

			return hasValues;
		}

		private string[] ReadValues(ExcelSheet worksheet, int row, int columns)
		{
			object[,] values;
			StatusList.AddErrorCode(new ExcelRange(worksheet, "A" + row).Resize(1, columns).GetValues(out values));
			// Flattens the 1-by-n array and turns null cells into empty strings, so every model
			// property is set to a string.
			return values.Cast<object>().Select(value => value.ToType<string>() ?? "").ToArray();
		}
	}
}
