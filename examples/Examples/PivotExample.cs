using System;
using DraneTia.Excel.PivotExport;

namespace Examples
{
    /// <summary>
    /// 020: reads a Visual FoxPro table into the pivot input and asks for the pivot workbook; without an
    /// EPPlus commercial key the licence check refuses the export.
    /// </summary>
    internal static class PivotExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: pivot TABLE.dbf OUT.xlsx NAME:TYPE ... (one per field, TYPE a VFP type letter)");
                return 2;
            }
            var input = new PivotInput(args[0]);
            for (int i = 2; i < args.Length; i++)
            {
                string[] column = args[i].Split(':');
                input.AddColumn(column[0], column[0], column.Length > 1 ? column[1] : "C", "", 0);
            }
            Console.WriteLine("rows read: " + input.AddRowsFromDbf(args[0]));
            foreach (var row in input.Rows)
                Console.WriteLine("  " + string.Join(" | ", Array.ConvertAll(row, value => value == null ? "NULL" : value.ToString())));

            PivotResult result = new PivotExporter().Build(input, new PivotOptions { OutputPath = args[1], AddColumnField = true });
            Console.WriteLine("success: " + result.Success);
            if (!result.Success) Console.WriteLine("error: " + result.Error);
            return result.Success ? 0 : 1;
        }
    }
}
