// Stand-in for System.Data.SqlClient (see SqlConnection.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace System.Data.SqlClient
{
    internal class SqlParameter
    {
        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        /// <summary>
        /// dbType is dropped here, unlike SqlClient, which sets the parameter's SqlDbType from it.
        /// </summary>
        public SqlParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
    }

    internal class SqlParameterCollection : IEnumerable<SqlParameter>
    {
        private readonly List<SqlParameter> items = new List<SqlParameter>();

        public SqlParameter Add(SqlParameter parameter)
        {
            items.Add(parameter);
            return parameter;
        }

        public SqlParameter this[int index] { get { return items[index]; } }

        public IEnumerator<SqlParameter> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }
}
