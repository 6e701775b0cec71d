using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;

namespace CysaRio.Helpers
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// True when the row has no column of that name (ignoring case) or holds DBNull in it.
        /// </summary>
        public static bool IsNullOrMissing(this DataRow row, string name)
        {
            return row == null || !row.Table.Columns.Contains(name) || row.IsNull(name);
        }

        /// <summary>
        /// A view of the row whose members are its columns, found by name ignoring case; DBNull
        /// reads as null.
        /// </summary>
        public static dynamic AsDynamic(this DataRow row)
        {
            return new DynamicRow(row);
        }

        public static bool IsNullOrEmpty(this DataTable table)
        {
            return table == null || table.Rows.Count == 0;
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> list)
        {
            return list == null || !list.Any();
        }

        private class DynamicRow : DynamicObject
        {
            private readonly DataRow row;

            public DynamicRow(DataRow row)
            {
                this.row = row;
            }

            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                result = null;
                if (!row.Table.Columns.Contains(binder.Name))
                    return false;

                object value = row[binder.Name];
                result = value == DBNull.Value ? null : value;
                return true;
            }

            public override IEnumerable<string> GetDynamicMemberNames()
            {
                return row.Table.Columns.Cast<DataColumn>().Select(X => X.ColumnName);
            }
        }
    }
}
