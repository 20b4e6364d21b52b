// Stand-in for SQL Server: a reader over SQLite's that gives a "time" column back as a TimeSpan
// (SQLite keeps it as text); every other call goes to SQLite's reader as it is.
using System;
using System.Collections;
using System.Data.Common;

namespace SigVaf.Stubs.SqlServer
{
    class TimeDataReader : DbDataReader
    {
        readonly DbDataReader reader;

        public TimeDataReader(DbDataReader reader)
        {
            this.reader = reader;
        }

        bool IsTime(int ordinal)
        {
            return string.Equals(reader.GetDataTypeName(ordinal), "time", StringComparison.OrdinalIgnoreCase);
        }

        public override object GetValue(int ordinal)
        {
            object value = reader.GetValue(ordinal);
            return value is string text && IsTime(ordinal) ? TimeSpan.Parse(text) : value;
        }

        public override Type GetFieldType(int ordinal) { return IsTime(ordinal) ? typeof(TimeSpan) : reader.GetFieldType(ordinal); }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int Depth { get { return reader.Depth; } }
        public override int FieldCount { get { return reader.FieldCount; } }
        public override bool HasRows { get { return reader.HasRows; } }
        public override bool IsClosed { get { return reader.IsClosed; } }
        public override int RecordsAffected { get { return reader.RecordsAffected; } }
        public override bool GetBoolean(int ordinal) { return reader.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return reader.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return reader.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return reader.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return reader.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return reader.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return reader.GetDouble(ordinal); }
        /// <summary>
        /// Records from this enumerator come from the SQLite reader itself, so a time column in
        /// them stays text, where SQL Server's reader gives a TimeSpan.
        /// </summary>
        public override IEnumerator GetEnumerator() { return reader.GetEnumerator(); }
        public override float GetFloat(int ordinal) { return reader.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return reader.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return reader.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return reader.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return reader.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return reader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
        public override string GetString(int ordinal) { return reader.GetString(ordinal); }
        /// <summary>
        /// GetValues also bypasses the conversion in GetValue, so a time column fills the array
        /// with its text, whereas SQL Server's GetValues gives a TimeSpan as its GetValue does.
        /// </summary>
        public override int GetValues(object[] values) { return reader.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return reader.IsDBNull(ordinal); }
        public override bool NextResult() { return reader.NextResult(); }
        public override bool Read() { return reader.Read(); }
        public override void Close() { reader.Close(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) reader.Dispose();
            base.Dispose(disposing);
        }
    }
}
