// Stand-in for the GenericParsing library (GenericParserAdapter), which the NuGet copy served
// here does not hold. A small working CSV parser with only the members frmMain calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace GenericParsing
{
    public class GenericParserAdapter
    {
        private String file;
        private Encoding encoding;

        public Boolean FirstRowHasHeader { get; set; }
        public Char ColumnDelimiter { get; set; } = ',';
        public Boolean TrimResults { get; set; }

        public void SetDataSource(String path, Encoding encoding)
        {
            file = path;
            this.encoding = encoding;
        }

        /// <summary>
        /// Reads the whole file into a table of string columns. Empty lines are skipped; a row
        /// shorter than the header leaves its missing fields DBNull.
        /// </summary>
        public DataTable GetDataTable()
        {
            DataTable table = new DataTable();
            List<String[]> rows = File.ReadAllLines(file, encoding).Where(l => l.Trim() != "").Select(ParseLine).ToList();
            int width = rows.Count == 0 ? 0 : FirstRowHasHeader ? rows[0].Length : rows.Max(r => r.Length);
            for (int i = 0; i < width; i++)
                table.Columns.Add(FirstRowHasHeader ? rows[0][i] : "Column" + (i + 1), typeof(String));
            foreach (String[] fields in rows.Skip(FirstRowHasHeader ? 1 : 0))
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < fields.Length && i < width; i++)
                    row[i] = fields[i];
                table.Rows.Add(row);
            }
            return table;
        }

        // Splits one line at the delimiter. A double-quoted field may hold the delimiter, and a
        // doubled quote inside it stands for one quote.
        private String[] ParseLine(String line)
        {
            List<String> fields = new List<String>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    field.Append(line[++i]);
                else if (c == '"')
                    quoted = !quoted;
                else if (c == ColumnDelimiter && !quoted)
                {
                    fields.Add(Field(field));
                    field.Clear();
                }
                else
                    field.Append(c);
            }
            fields.Add(Field(field));
            return fields.ToArray();
        }

        private String Field(StringBuilder field)
        {
            return TrimResults ? field.ToString().Trim() : field.ToString();
        }
    }
}
