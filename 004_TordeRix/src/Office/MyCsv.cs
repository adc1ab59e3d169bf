/*
 * Keeps a CSV table in memory as one header row plus a list of string data rows, and moves it to
 * and from a file. Import takes the file's first line as headers and feeds each later line through
 * AppendDataRow. Save writes to the constructor's file and Export to a given one, both as
 * comma-joined CRLF lines in Encoding.Default. Headers must be set, by CreateHeaders or Import,
 * before rows or columns are added, because the header count fixes each row's width.
 */
using System;
using System.Collections.Generic;
using TordeRix.IO;
using TordeRix.String;

namespace TordeRix.Office
{
    public class MyCsv
    {
        /// <summary>
        /// A row as stored; data is a List, so copies of the struct taken from _dataRows still
        /// share the same cell list.
        /// </summary>
        public struct CsvRow
        {
            public int rowIndex;
            public int dataLength;
            public List<string> data;
        }
        public struct CsvCol
        {
            public int colIndex;
            public int dataLength;
            public List<string> data;
        }

        string _filename;
        /// <summary>
        /// Header row, kept apart from _dataRows with rowIndex -1. Its data list stays null until
        /// CreateHeaders or Import runs, so Save, GetHead and the column methods throw
        /// NullReferenceException before that.
        /// </summary>
        CsvRow _headers = new CsvRow();
        /// <summary>
        /// Data rows in file order; a row's position in this list is the row number used by
        /// GetValue, GetRow and the insert and delete methods.
        /// </summary>
        List<CsvRow> _dataRows = new List<CsvRow>();

        public MyCsv(string filename)
        {
            _filename = filename;
        }

        /// <summary>
        /// Deletes an existing file first and stops with false if that fails; the table in memory
        /// is not touched.
        /// </summary>
        public bool Create()
        {
            if (MyFile.IsExists(_filename))
            {
                if (!MyFile.Delete(_filename))
                {
                    return false;
                }
            }

            return MyFile.Create(_filename);
        }

        public bool Save()
        {
            string content = "";

            // Header line first, then each row in list order, every line ended by CRLF, all built
            // in one string before a single write.
            content += MyString.Join(_headers.data.ToArray(), ',');
            content += "\r\n";
            for (int row = 0; row < _dataRows.Count; ++row)
            {
                content += MyString.Join(_dataRows[row].data.ToArray(), ',');
                content += "\r\n";
            }

            return MyFile.Write(_filename, content, System.Text.Encoding.Default, _FileWriteType.AllText);
        }

        public bool CreateHeaders(string[] headerArray)
        {
            if (null == headerArray || 0 == headerArray.Length)
            {
                return false;
            }
            _headers.rowIndex = -1;
            _headers.dataLength = headerArray.Length;
            _headers.data = new List<string>();
            // Only headers are replaced; existing data rows keep their old widths.
            _headers.data.AddRange(headerArray);

            return true;
        }

        public string GetHead(int col)
        {
            if (0 > col || _headers.data.Count <= col)
            {
                return null;
            }

            return _headers.data[col];
        }

        public string GetValue(int row, int col)
        {
            // Row -1 reads the header row, so valid rows run from -1 to the row count minus one;
            // anything outside, or a column outside that row, gives null.
            if (-1 == row)
            {
                if (0 > col || _headers.data.Count <= col)
                {
                    return null;
                }
                return _headers.data[col];
            }

            if (0 > row || _dataRows.Count <= row)
            {
                return null;
            }

            if (0 > col || _dataRows[row].data.Count <= col)
            {
                return null;
            }

            return _dataRows[row].data[col];
        }

        public string[] GetRow(int row)
        {
            if (-1 == row)
            {
                return _headers.data.ToArray();
            }

            if (0 > row || _dataRows.Count <= row)
            {
                return null;
            }

            return _dataRows[row].data.ToArray();
        }

        public string[] GetCol(int col)
        {
            if (0 > col || _headers.data.Count <= col)
            {
                return null;
            }

            // One cell per data row, without the header itself. Each row is indexed directly,
            // relying on rows being as wide as the header list.
            string[] cols = new string[_dataRows.Count];
            for (int row = 0; row < _dataRows.Count; ++row)
            {
                cols[row] = _dataRows[row].data[col];
            }
            return cols;
        }

        public string[] GetCol(string head)
        {
            if (false == _headers.data.Contains(head))
            {
                return null;
            }

            int col = _headers.data.IndexOf(head);

            return GetCol(col);
        }

        public bool AppendDataRow(string[] dataArray)
        {
            if (null == dataArray || 0 == dataArray.Length)
            {
                return false;
            }

            // Each row is fitted to the header count: with three headers, {"a"} becomes {"a", "",
            // ""} and five values keep only the first three. With no headers set the width is 0
            // and the row has no cells.
            string[] realDataArray = new string[_headers.dataLength];
            for (int index = 0; index < realDataArray.Length; ++index)
            {
                if (dataArray.Length <= index)
                {
                    realDataArray[index] = "";
                }
                else
                {
                    realDataArray[index] = dataArray[index];
                }
            }

            CsvRow row = new CsvRow();
            row.rowIndex = _dataRows.Count;
            row.dataLength = dataArray.Length;
            row.data = new List<string>();
            row.data.AddRange(realDataArray);
            _dataRows.Add(row);

            return true;
        }

        public bool InsertDataRow(int index, string[] dataArray)
        {
            // index may equal the row count, which appends; 0 to Count-1 inserts before the row
            // now at that position.
            if (0 > index || _dataRows.Count < index)
            {
                return false;
            }

            if (null == dataArray || 0 == dataArray.Length)
            {
                return false;
            }

            if (_dataRows.Count == index)
            {
                return AppendDataRow(dataArray);
            }

            string[] realDataArray = new string[_headers.dataLength];
            for (int tmpindex = 0; tmpindex < realDataArray.Length; ++tmpindex)
            {
                if (dataArray.Length <= tmpindex)
                {
                    realDataArray[tmpindex] = "";
                }
                else
                {
                    realDataArray[tmpindex] = dataArray[tmpindex];
                }
            }

            CsvRow row = new CsvRow();
            row.rowIndex = index;
            row.dataLength = realDataArray.Length;
            row.data = new List<string>();
            row.data.AddRange(realDataArray);
            _dataRows.Insert(index, row);

            return true;
        }

        public bool DeleteDataRow(int index)
        {
            if (0 > index || _dataRows.Count <= index)
            {
                return false;
            }

            for (int nextindex = index + 1; nextindex < _dataRows.Count; ++nextindex)
            {
                CsvRow row = _dataRows[nextindex];
                row.rowIndex -= 1;
            }

            // Rows after index move up one position, so their row numbers drop by one.
            _dataRows.RemoveAt(index);

            return true;
        }

        public bool AppendDataCol(string head, string[] dataCol)
        {
            // dataCol must hold at least one value even when there are no rows; cells are matched
            // to rows by position, missing ones become "" and extra ones are dropped.
            if (null == head || null == dataCol || 0 == dataCol.Length)
            {
                return false;
            }

            _headers.dataLength += 1;
            _headers.data.Add(head);
            for (int index = 0; index < _dataRows.Count; ++index)
            {
                if (index >= dataCol.Length)
                {
                    // _dataRows[index] returns a copy of the struct, but its data is the same list
                    // object, so Add changes the stored row.
                    _dataRows[index].data.Add("");
                }
                else
                {
                    _dataRows[index].data.Add(dataCol[index]);
                }
            }

            return true;
        }

        public bool InsertDataCol(int index, string head, string[] dataCol)
        {
            if (0 > index || null == head || null == dataCol || 0 == dataCol.Length)
            {
                return false;
            }

            // An index at or past the header count appends at the end instead of failing.
            if (_headers.dataLength <= index)
            {
                return AppendDataCol(head, dataCol);
            }

            _headers.dataLength += 1;
            _headers.data.Insert(index, head);
            for (int inserindex = 0; inserindex < _dataRows.Count; ++inserindex)
            {
                if (inserindex >= dataCol.Length)
                {
                    _dataRows[inserindex].data.Insert(index, "");
                }
                else
                {
                    _dataRows[inserindex].data.Insert(index, dataCol[inserindex]);
                }
            }

            return true;
        }

        public bool Import(string filename = "")
        {
            // An empty or null filename reads the file given to the constructor; importing another
            // file does not change where Save writes.
            string _filename2import = string.IsNullOrEmpty(filename) ? _filename : filename;

            if (!MyFile.IsExists(_filename2import))
            {
                return false;
            }

            string csvcontent = MyFile.Read(_filename2import, System.Text.Encoding.Default, _FileReadType.AllText) as string;
            if (string.IsNullOrEmpty(csvcontent))
            {
                return false;
            }

            // Lines are split on both CR and LF; the first line gives the headers and the new
            // column count.
            string[] csvRows = MyString.SplitWithoutEmptyString(csvcontent, new char[] { '\r', '\n' });
            if (null == csvRows || 0 == csvRows.Length)
            {
                return false;
            }

            string[] headerArray = MyString.SplitWithEmptyString(csvRows[0], new char[] { ',' });
            if (null == headerArray || 0 == headerArray.Length)
            {
                return false;
            }

            if (null == _headers.data)
            {
                _headers.data = new List<string>();
            }
            _headers.data.Clear();
            _headers.data.AddRange(headerArray);
            _headers.dataLength = headerArray.Length;

            // Old rows are dropped before loading; if any line fails in AppendDataRow the method
            // returns false with the headers replaced and only the earlier lines loaded.
            _dataRows.Clear();
            for (int row = 1; row < csvRows.Length; ++row)
            {
                string[] oneRowArray = MyString.SplitWithEmptyString(csvRows[row], new char[] { ',' });
                if (!AppendDataRow(oneRowArray))
                {
                    return false;
                }
            }

            return true;
        }

        public bool Export(string filename)
        {
            if (0 == _dataRows.Count)
            {
                return false;
            }

            // Stops before writing when the delete fails, and gives false when Create or Append
            // fails. Export also refuses a table with headers but no rows.
            if (!MyFile.Delete(filename))
            {
                return false;
            }

            // Builds the same text as Save: header line, then each row, each ending in CRLF.
            string content = "";

            content += MyString.Join(_headers.data.ToArray(), ',');
            content += "\r\n";
            for (int row = 0; row < _dataRows.Count; ++row)
            {
                content += MyString.Join(_dataRows[row].data.ToArray(), ',');
                content += "\r\n";
            }

            return MyFile.Create(filename)
                && MyFile.Append(filename, content, System.Text.Encoding.Default, _FileAppendType.AllText);
        }
    }
}
