using System.Collections.Generic;
using System.IO;
using OfficeOpenXml;
using EmailMachine.EmailSources;

namespace EmailMachine.Actions
{
    public class ActionExcel : ActionBase
    {
        public string excel_file_path = "";
        public string sheet_name = "Sheet1";
        public List<string> column_values = new List<string>();

        public override bool RunSpecific(Email run_with_the_fields_from_this_email)
        {
            var fields = State.FieldValuePairsToNameValueCollection(run_with_the_fields_from_this_email.FieldValuePairs);
            string sheet = string.IsNullOrEmpty(sheet_name) ? "Sheet1" : sheet_name;
            using (ExcelPackage package = new ExcelPackage(new FileInfo(excel_file_path)))
            {
                ExcelWorksheet worksheet = package.Workbook.Worksheets[sheet] ?? package.Workbook.Worksheets.Add(sheet);
                int row = worksheet.Dimension == null ? 1 : worksheet.Dimension.End.Row + 1;
                for (int column = 0; column < column_values.Count; column++)
                    worksheet.Cells[row, column + 1].Value = ReplacePlaceHoldersWithFieldValues(column_values[column], fields);
                package.Save();
                output_handler.notify_message("Row " + row + " added to " + excel_file_path, OutputHandler.MessageType.general);
            }
            return true;
        }

        public override List<string> ActionGetAddedFields()
        {
            return new List<string>();
        }
    }
}
