/*
 * Writes replacement-list rows to a new Excel workbook as a background process. Row 1 holds the
 * headers and each model follows from row 2, with progress reported as a percentage. The file is
 * saved as .xls or .xlsx depending on its extension. The optional Type column appears only when
 * some model has an enum value, and the headers and rows share one column layout. Cell-write and
 * save failures go into StatusList, and exceptions are passed to the completion event. The
 * workbook is closed and Excel quit whether or not an error occurs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static System.StringExtensions;
using MelveTor.Tools;

namespace MelveTor.Processes.ReplacementList
{
	public class ReplacementListExport : BProcess
	{
		private readonly string _filePath;

		private readonly List<ReplacementListModel> _models;

		private readonly bool _includeEnumValue;

		public StatusList StatusList { get; private set; }

		public ReplacementListExport(string filePath, List<ReplacementListModel> models)
		{
			_filePath = filePath;
			_models = models;
			// Decided once for the whole file, so a row whose own enum value is empty still gets
			// an empty Type cell.
			_includeEnumValue = models.Any(model => model.EnumValue.HasValue());
			StatusList = new StatusList();
		}

		public override void Run()
		{
			ExcelApplication excelApp = null;
			ExcelWorkbook workbook = null;
			Exception exception = null;

			try
			{
				excelApp = new ExcelApplication();
				workbook = excelApp.AddNewWorkbook();
				ExcelSheet worksheet = workbook.WorkSheets.AddNewWorksheet();
				worksheet.Name = "ReplacementList";
				// Four columns, or five when the Type column sits between Column Name and Old
				// Value.
				object[] values = new object[_includeEnumValue ? 5 : 4];

				//Write the headers
				int col = 0;
				values[col++] = "Table Name";
				values[col++] = "Column Name";
				if (_includeEnumValue)
					values[col++] = "Type";
				values[col++] = "Old Value";
				values[col++] = "New Value";
				WriteValues(worksheet, 1, values);

				//Write the models
				for (int rowIndex = 0; rowIndex < _models.Count; rowIndex++)
				{
					WriteModel(worksheet, rowIndex + 2, _models[rowIndex]);
					// With 3 models, for example, progress is reported as 33, 66 and 100, because
					// integer division rounds down.
					ReportProgress((rowIndex + 1) * 100 / _models.Count);
				}

				//Save the file
				bool saved = workbook.SaveAs(_filePath, _filePath.EndsWith(".xls") ? ExcelWorkbook.ExcelFileFormat.Xls : ExcelWorkbook.ExcelFileFormat.Xlsx);
				// The extension check is case-sensitive; any path not ending in ".xls", including
				// ".XLS", is saved as xlsx.
				if (!saved)
					StatusList.AddError("Failed saving file " + _filePath);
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

		private void WriteModel(ExcelSheet worksheet, int row, ReplacementListModel model)
		{
			object[] values = new object[_includeEnumValue ? 5 : 4];
			int col = 0;

			//Fill values collection
			values[col++] = model.TableName;
			values[col++] = model.ColumnName;
			if (_includeEnumValue)
				values[col++] = model.EnumValue;
			values[col++] = model.OldValue;
			values[col++] = model.NewValue;

			//Write values
			WriteValues(worksheet, row, values);
		}

		private void WriteValues(ExcelSheet worksheet, int row, params object[] values)
		{
			// Writes one row starting at column A; for example, 4 values fill A{row} to D{row}. A
			// failed write is recorded in StatusList and writing continues.
			StatusList.AddErrorCode(new ExcelRange(worksheet, "A" + row).Resize(1, values.Length).SetValues(values));
		}
	}
}
