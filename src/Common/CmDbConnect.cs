/*
 * Mirrors the in-memory data model in MDB.DB to a SQL Server database through one shared
 * connection, and reads it back. MakeTables uses reflection over the properties of UI.DBnetData to
 * create or extend one table per list or dictionary property. Nested generic properties become
 * child tables named parent_property, linked by a ParentID column. UploadData walks the same
 * properties in the same order and inserts rows, recursing into child tables. DownloadData clears
 * MDB.DB and refills it table by table, reading each parent table fully before querying its child
 * tables. Open must succeed before any other call, and every query runs on the one connection
 * stored in SqlCon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Reflection;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.CustomControl;
using System.Collections;
using NetworkDesignAutomation.Extentions;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using static NetworkDesignAutomation.DataBase.BsItemsObject;

namespace NetworkDesignAutomation.Common
{
    public partial class CmDbConnect
    {
        /// <summary>
        /// The one connection every command in this class runs on. It stays null only after a
        /// failed Open, and later commands then run with a null connection.
        /// </summary>
        private SqlConnection SqlCon;

        /// <summary>
        /// Builds a SQL Server connection string with SQL authentication from the four values, but
        /// does not connect; Open must be called before any query method.
        /// </summary>
        public CmDbConnect(string serverName, string userID, string pass, string dbName)
        {
            var connectionString = new SqlConnectionStringBuilder();
            connectionString.DataSource = serverName;
            connectionString.UserID = userID;
            connectionString.Password = pass;
            connectionString.InitialCatalog = dbName;
            SqlCon = new SqlConnection(connectionString.ToString());
        }

        /// <summary>
        /// Returns true once the connection is open. A false result means the server could not be
        /// reached, or an earlier Open already failed.
        /// </summary>
        public bool Open()
        {
            if (this.SqlCon == null)
            {
                return false;
            }
            try
            {
                this.SqlCon.Open();
                return true;
            }
            catch (Exception)
            {
                // Dropping the connection after a failure makes every later Open return false at
                // the null check above, so one failure is permanent for this instance.
                this.SqlCon = null;
                return false;
            }
        }

        /// <summary>
        /// DB 데이터 전체 삭제 및 업로드
        /// </summary>
        public bool ClearAndUploadDB()
        {
            // The steps run in this order because MakeTables issues CREATE TABLE, which fails if
            // the table already exists, and UploadData needs the tables MakeTables made. The first
            // failure stops the chain, and nothing earlier is undone, so a false result can leave
            // the database empty or partly filled.
            if (!ClearTables())
            {
                return false;
            }
            if (!MakeTables())
            {
                return false;
            }
            if (!UploadData())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// DBnetData에 존재하는 클래스 프로퍼티에 대한 테이블 생성
        /// </summary>
        public bool MakeTables()
        {
            // The public properties of DBnetData decide which top-level tables exist; each table
            // is named exactly after its property.
            PropertyInfo[] DBtableArr = typeof(UI.DBnetData).GetProperties();
            // First pass: every non-ignored generic property gets a table. An existing table only
            // gains missing columns, and a missing table is created along with its child tables.
            foreach (PropertyInfo pi in DBtableArr.Where(c=>!c.IsIgnoreXML()))
            {
                if (pi.PropertyType.IsGenericType == true)
                {
                    if (IsExistTable(pi.Name) == true)
                    {
                        if (CheckAndAddColumns(pi))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (AddTable(pi.Name, pi))
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // Second pass: properties whose current value on MDB.DB is a dictionary get a table
            // keyed by the dictionary key. This filter reads live values, so MDB.DB must be a
            // DBnetData instance, and it does not test IsIgnoreXML.
            foreach(PropertyInfo pi in DBtableArr.Where(c => c.GetValue(MDB.DB) is IDictionary))
            {
                if(IsExistTable(pi.Name) == true)
                {
                    if (CheckAndAddDicColumns(pi))
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (AddDicTable(pi.Name, pi))
                {
                    continue;
                }
                else
                {
                    return false;
                }
            }

            // The four summary tables are not properties of DBnetData, so each is created or
            // extended from its item type under the fixed GLN name. DownloadDataSumTable reads
            // them back under the same names.
            if (IsExistTable(GLN.SUM_HOST) == true)
            {
                if (CheckAndAddColumnsWithType(typeof(ItemsSummarizedHost), GLN.SUM_HOST) == false)
                {
                    return false;
                }
            }
            else if(!AddTableWithType(GLN.SUM_HOST, typeof(ItemsSummarizedHost)))
            {
                return false;
            }
            if (IsExistTable(GLN.SUM_IP) == true)
            {
                if (CheckAndAddColumnsWithType(typeof(ItemsSummarizedIPDL), GLN.SUM_IP) == false)
                {
                    return false;
                }
            }
            else if (!AddTableWithType(GLN.SUM_IP, typeof(ItemsSummarizedIPDL)))
            {
                return false;
            }
            if (IsExistTable(GLN.SUM_VRF) == true)
            {
                if (CheckAndAddColumnsWithType(typeof(ItemsSummarizedVRF), GLN.SUM_VRF) == false)
                {
                    return false;
                }
            }
            else if (!AddTableWithType(GLN.SUM_VRF, typeof(ItemsSummarizedVRF)))
            {
                return false;
            }
            if (IsExistTable(GLN.SUM_Port) == true)
            {
                if (CheckAndAddColumnsWithType(typeof(ItemsSummarizePortDL), GLN.SUM_Port) == false)
                {
                    return false;
                }
            }
            else if(!AddTableWithType(GLN.SUM_Port, typeof(ItemsSummarizePortDL)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// DB서버 내 사용자 테이블 모두 삭제
        /// </summary>
        public bool ClearTables()
        {
            // GetTableList reads every user table name and closes its reader before any DROP runs.
            // The connection has only one active result set, so the drops could not run while that
            // reader was open.
            foreach (var item in GetTableList())
            {
                // Names from sys.objects are placed unquoted into the DROP statement.
                using (var command = new SqlCommand("DROP TABLE " + item, this.SqlCon))
                {
                    try
                    {
                        command.ExecuteNonQuery();
                        continue;
                    }
                    catch (Exception)
                    {
                        // A failed drop stops the loop, and tables dropped before it stay dropped.
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// MDB.DB에 선언된 테이블 배열 속 데이터를 DB서버에 업로드
        /// </summary>
        public bool UploadData()
        {
            // Walks the same two property passes as MakeTables, so each property finds the table
            // created for it. UploadDataEachTable returns false for any table that does not exist.
            PropertyInfo[] DBtableArr = typeof(UI.DBnetData).GetProperties();
            foreach (PropertyInfo pi in DBtableArr.Where(c => !c.IsIgnoreXML()))
            {
                if (pi.PropertyType.IsGenericType == true)
                {
                    if (!(UploadDataEachTable(pi, MDB.DB)))
                    {
                        return false;
                    }
                }
            }

            foreach (PropertyInfo pi in DBtableArr.Where(c => c.GetValue(MDB.DB) is IDictionary))
            {
                if (!UploadDicDataEachTable(pi, MDB.DB))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// MDB.DB에 선언된 테이블 배열과 DB서버내 테이블을 매칭시켜 데이터를 가져옴
        /// </summary>
        public bool DownloadData()
        {
            // These flags are raised for the whole reload and lowered once every table has been
            // read. They are not lowered if an exception escapes one of the loads.
            SVM.StopEvent = true;
            SVM.IsInternalDoing = true;

            // The in-memory store is emptied first, so each table read below fills an empty
            // collection rather than adding to old data.
            MDB.DB.Clear();

            bool allCompleted = true;
            bool localCompleted = true;

            // Dictionary tables are grouped by the GLN.SqlItem column back into keyed lists. The
            // string names must match the property names MakeTables used as table names.
            localCompleted = DownloadDataEachTable<ItemsPorts>(MDB.DB.HostPortDic, "HostPortDic");

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable<ItemsVRF>(MDB.DB.HostVRFDic, "HostVRFDic");

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable<ItemsIPAddrDL>(MDB.DB.SegIpDic, "SegIpDic");

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable<ItemsSI>(MDB.DB.SiDic, "SiDic");

            if (!localCompleted)
                allCompleted = localCompleted;

            // A failed table does not stop the reload. The remaining tables are still read, and
            // only the combined result reports the failure.
            localCompleted = DownloadDataEachTable(MDB.DB.HostDL, "HostDL");

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable(MDB.DB.VlanDL, "VlanDL");

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable(MDB.DB.PortDL, "PortDL");

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable(MDB.DB.IPDL, "IPDL");

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable(MDB.DB.SegDL, "SegDL");

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable(MDB.DB.LIDL, "LIDL");

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable(MDB.DB.DeviceDL, "DeviceDL");

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable(MDB.DB.RackDL, "RackDL");

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable(MDB.DB.RoutingDL, "RoutingDL");

            if (!localCompleted)
                allCompleted = localCompleted;

            // The summary tables append derived rows to HostDL, IPDL, VRFDL and PortDL after those
            // lists are loaded. Their success flag is not folded into the value returned here.
            DownloadDataSumTable();

            SVM.StopEvent = false;
            SVM.IsInternalDoing = false;

            // Read after the flags are lowered. A later comparison against the server's last
            // update time can then tell whether the server changed since this load.
            SVM.LastDBUpdate = GetLastUpdate();
            return allCompleted;
        }

        /// <summary>
        /// DB서버내 마지막 데이터 변경 시간
        /// </summary>
        public DateTime GetLastUpdate()
        {
            // dm_db_index_usage_stats keeps a last_user_update per index that has been written
            // since the server last started. The query takes every row and keeps the newest time.
            string sql = @"SELECT OBJECT_NAME(OBJECT_ID) AS TableName, last_user_update" +
                               " FROM sys.dm_db_index_usage_stats";
            var execSql = new SqlCommand(sql, this.SqlCon);

            // 1900-01-01 is returned when no row has a time or when the query fails, so callers
            // cannot tell those cases from a very old update.
            var returnDT = new DateTime(1900,1,1);
            try
            {
                using (SqlDataReader reader = execSql.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL last_user_update turns into an empty string, which fails TryParse
                        // and is skipped.
                        if(DateTime.TryParse(reader["last_user_update"]?.ToString(), out DateTime lastUser))
                        {
                            if(returnDT < lastUser)
                            {
                                // Keeps the running maximum. For example, rows at 10:00, NULL and
                                // 10:05 give 10:05.
                                returnDT = lastUser;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                execSql.Dispose();
            }

            return returnDT;
        }

        /// <summary>
        /// 연동된 서버에 표시되기 위해 추가된 테이블의 데이터 다운로드
        /// </summary>
        private bool DownloadDataSumTable()
        {
            // Reads each summary table as its derived item type and appends the rows to the
            // matching base list in MDB.DB. The combined result is true only if all four reads
            // succeed.
            bool allCompleted = true;
            bool localCompleted = true;

            // Example: rows of the GLN.SUM_HOST table become ItemsSummarizedHost objects and are
            // added to MDB.DB.HostDL, which holds ItemsHostDL, the base type.
            localCompleted = DownloadDataEachTable<ItemsHostDL, ItemsSummarizedHost>(MDB.DB.HostDL, GLN.SUM_HOST, new SortableBindingList<ItemsSummarizedHost>());

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable<ItemsIPDL, ItemsSummarizedIPDL>(MDB.DB.IPDL, GLN.SUM_IP, new SortableBindingList<ItemsSummarizedIPDL>());

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable<ItemsVRF, ItemsSummarizedVRF>(MDB.DB.VRFDL, GLN.SUM_VRF, new SortableBindingList<ItemsSummarizedVRF>());

            if (!localCompleted)
                allCompleted = localCompleted;

            localCompleted = DownloadDataEachTable<ItemsPortDL, ItemsSummarizePortDL>(MDB.DB.PortDL, GLN.SUM_Port, new SortableBindingList<ItemsSummarizePortDL>());

            if (!localCompleted)
                allCompleted = localCompleted;

            return allCompleted;
        }

        /// <summary>
        /// 테이블 내 조건에 따른 데이터 다운로드
        /// </summary>
        private bool DownloadDataEachTable<T>(Dictionary<int, SortableBindingList<T>> tableDic, string tableName) where T : new()
        {
            // Loads a dictionary table. Each row becomes one T and is grouped under the integer in
            // its GLN.SqlItem column, the key that the dictionary upload writes. Nested
            // collections are filled from child tables in a second pass.
            string query = "select * from " + tableName;
            var execSql = new SqlCommand(query, this.SqlCon);

            try
            {
                using (SqlDataReader reader = execSql.ExecuteReader())
                {
                    int tmpParentID = -1;
                    while (reader.Read())
                    {
                        // The value is converted with ParseEx and 0 as its argument, and that
                        // integer is used as the dictionary key for this row.
                        tmpParentID = reader[GLN.SqlItem].ParseEx(0);

                        if (!tableDic.ContainsKey(tmpParentID))
                            tableDic.Add(tmpParentID, new SortableBindingList<T>());

                        T newItem = new T();

                        // Properties are matched to columns by name, so every writable,
                        // non-ignored property needs a same-named column. A missing column throws
                        // inside the try, and the method returns false.
                        var ps = typeof(T).GetProperties().Where(c => c.CanWrite && !c.IsIgnoreXML());
                        foreach (var p in ps)
                        {
                            // Generic properties have no column in this table; the second pass
                            // below fills them from their child tables.
                            if (!p.PropertyType.IsGenericType)
                            {
                                // NULL and empty values are skipped, leaving the property at the
                                // value the new T gives it.
                                if (!string.IsNullOrEmpty(reader[p.Name]?.ToString()))
                                {
                                    // SQL float columns come back as double, and
                                    // PropertyInfo.SetValue does not narrow a boxed double into a
                                    // float property, so floats go through ParseEx.
                                    if (p.PropertyType == typeof(float))
                                    {
                                        p.SetValue(newItem, reader[p.Name].ParseEx(0f));
                                    }
                                    else
                                    {
                                        // Other values are assigned as read. This works only when
                                        // the column's CLR type matches the property: int with
                                        // int, nvarchar with string, bit with bool.
                                        p.SetValue(newItem, reader[p.Name]);
                                    }
                                }
                            }
                        }

                        tableDic[tmpParentID].Add(newItem);
                    }
                }
            }
            catch (Exception)
            {
                // Rows read before the failure stay in the dictionary, and their nested
                // collections are never filled.
                return false;
            }
            finally
            {
                execSql.Dispose();
            }

            // Child tables are queried only after the reader above is closed. Without multiple
            // active result sets, a second command on this connection would fail while that reader
            // is still open.
            foreach (var tableList in tableDic.Values)
            {
                foreach (T item in tableList)
                {
                    var ps = typeof(T).GetProperties().Where(c => c.CanWrite && !c.IsIgnoreXML() && c.PropertyType.IsGenericType);

                    foreach (var p in ps)
                    {
                        // The item's ID ties it to its child rows, whose GLN.ParentID column was
                        // filled with this same ID during upload.
                        int tmpID = item.GetValueWithProperty("ID").ParseEx(0);

                        if (p.PropertyType == typeof(HashSet<ItemsGrid>))
                        {
                            // The child table name is the parent table name and property name
                            // joined by an underscore. For example, property Grids on table SiDic
                            // reads from SiDic_Grids.
                            p.SetValue(item, GetRelateTablesHash<ItemsGrid>(tableName + "_" + p.Name, tmpID));
                            continue;
                        }

                        if (p.PropertyType == typeof(SortableBindingList<ItemsPortInfo>))
                        {
                            p.SetValue(item, GetRelateTablesBindList<ItemsPortInfo>(tableName + "_" + p.Name, tmpID));
                            continue;
                        }

                        if (p.PropertyType == typeof(SortableBindingList<ItemsPortDic>))
                        {
                            p.SetValue(item, GetRelateTablesBindList<ItemsPortDic>(tableName + "_" + p.Name, tmpID));
                            continue;
                        }

                        if (p.PropertyType == typeof(List<int>))
                        {
                            // The 1 only fixes the generic argument to int, so the child rows'
                            // GLN.SqlItem values are read as ints.
                            p.SetValue(item, GetRelateTables(tableName + "_" + p.Name, tmpID, 1));
                            continue;
                        }

                        // This throw is outside the try, so a nested type without a branch here
                        // escapes to the caller of DownloadData instead of producing false.
                        throw new Exception(string.Format("Could not make data : {0}_{1} type {2}", tableName, p.Name, p.PropertyType));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Reads a summary table as the derived type T2 and appends the results to a list of the
        /// base type T1. Rows are first gathered in the separate list, so the nested-collection
        /// pass touches only the new items.
        /// </summary>
        private bool DownloadDataEachTable<T1, T2>(IList<T1> tableList, string tableName, IList<T2> list) where T1 : new() where T2 : T1, new()
        {
            string query = "select * from " + tableName;
            var execSql = new SqlCommand(query, this.SqlCon);

            try
            {
                using (SqlDataReader reader = execSql.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        T2 newItem = new T2();

                        var ps = typeof(T2).GetProperties().Where(c => c.CanWrite && !c.IsIgnoreXML());
                        foreach (var p in ps)
                        {
                            if (!p.PropertyType.IsGenericType)
                            {
                                if (!string.IsNullOrEmpty(reader[p.Name]?.ToString()))
                                {
                                    if (p.PropertyType == typeof(float))
                                    {
                                        p.SetValue(newItem, reader[p.Name].ParseEx(0f));
                                    }
                                    else
                                    {
                                        p.SetValue(newItem, reader[p.Name]);
                                    }
                                }
                            }
                        }

                        // The row goes into the caller-supplied list, which is still empty here,
                        // not into tableList.
                        list.Add(newItem);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                execSql.Dispose();
            }

            foreach (T2 item in list)
            {
                var ps = typeof(T2).GetProperties().Where(c => c.CanWrite && !c.IsIgnoreXML() && c.PropertyType.IsGenericType);

                foreach (var p in ps)
                {
                    int tmpID = item.GetValueWithProperty("ID").ParseEx(0);

                    if (p.PropertyType == typeof(HashSet<ItemsGrid>))
                    {
                        p.SetValue(item, GetRelateTablesHash<ItemsGrid>(tableName + "_" + p.Name, tmpID));
                        continue;
                    }

                    if(p.PropertyType == typeof(SortableBindingList<ItemsPortInfo>))
                    {
                        p.SetValue(item, GetRelateTablesBindList<ItemsPortInfo>(tableName + "_" + p.Name, tmpID));
                        continue;
                    }

                    if (p.PropertyType == typeof(SortableBindingList<ItemsPortDic>))
                    {
                        p.SetValue(item, GetRelateTablesBindList<ItemsPortDic>(tableName + "_" + p.Name, tmpID));
                        continue;
                    }

                    if (p.PropertyType == typeof(List<int>))
                    {
                        p.SetValue(item, GetRelateTables(tableName + "_" + p.Name, tmpID, 1));
                        continue;
                    }

                    if (p.PropertyType == typeof(List<string>))
                    {
                        // Unlike the other two table loaders, summary items may carry
                        // List<string>; the "tmp" argument only selects string as the element
                        // type.
                        p.SetValue(item, GetRelateTables(tableName + "_" + p.Name, tmpID, "tmp"));
                        continue;
                    }

                    throw new Exception(string.Format("Could not make data : {0}_{1} type {2}", tableName, p.Name, p.PropertyType));
                }
            }

            // Items reach the shared list only after their nested collections are set. If reading
            // fails, nothing is appended.
            foreach (var item in list)
            {
                tableList.Add(item);
            }

            return true;
        }

        /// <summary>
        /// 테이블 내 조건에 따른 데이터 다운로드
        /// </summary>
        private bool DownloadDataEachTable<T>(IList<T> tableList, string tableName) where T : new()
        {
            // Loads a plain list table in the same two passes as the dictionary version: scalar
            // columns per row first, then nested collections from child tables.
            string query = "select * from " + tableName;
            var execSql = new SqlCommand(query, this.SqlCon);

            try
            {
                using (SqlDataReader reader = execSql.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        T newItem = new T();

                        var ps = typeof(T).GetProperties().Where(c => c.CanWrite && !c.IsIgnoreXML());
                        foreach (var p in ps)
                        {
                            if (!p.PropertyType.IsGenericType)
                            {
                                if (!string.IsNullOrEmpty(reader[p.Name]?.ToString()))
                                {
                                    if (p.PropertyType == typeof(float))
                                    {
                                        p.SetValue(newItem, reader[p.Name].ParseEx(0f));
                                    }
                                    else
                                    {
                                        p.SetValue(newItem, reader[p.Name]);
                                    }
                                }
                            }
                        }

                        tableList.Add(newItem);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                execSql.Dispose();
            }

            // This pass walks the whole list, including any items it held before the call.
            // DownloadData clears MDB.DB first, so here that means only the rows just read.
            foreach (T item in tableList)
            {
                var ps = typeof(T).GetProperties().Where(c => c.CanWrite && !c.IsIgnoreXML() && c.PropertyType.IsGenericType);

                foreach (var p in ps)
                {
                    int tmpID = item.GetValueWithProperty("ID").ParseEx(0);

                    if (p.PropertyType == typeof(HashSet<ItemsGrid>))
                    {
                        p.SetValue(item, GetRelateTablesHash<ItemsGrid>(tableName + "_" + p.Name, tmpID));
                        continue;
                    }

                    if (p.PropertyType == typeof(SortableBindingList<ItemsPortInfo>))
                    {
                        p.SetValue(item, GetRelateTablesBindList<ItemsPortInfo>(tableName + "_" + p.Name, tmpID));
                        continue;
                    }

                    if (p.PropertyType == typeof(SortableBindingList<ItemsPortDic>))
                    {
                        p.SetValue(item, GetRelateTablesBindList<ItemsPortDic>(tableName + "_" + p.Name, tmpID));
                        continue;
                    }

                    if (p.PropertyType == typeof(List<int>))
                    {
                        p.SetValue(item, GetRelateTables(tableName + "_" + p.Name, tmpID, 1));
                        continue;
                    }

                    throw new Exception(string.Format("Could not make data : {0}_{1} type {2}", tableName, p.Name, p.PropertyType));
                }
            }

            return true;
        }

        /// <summary>
        /// 서버 내 관계 테이블에서 부모 ID에 해당하는 데이터 가져오기
        /// </summary>
        private List<T> GetRelateTables<T>(string tableName, int parentID, T tmp)
        {
            // Returns the GLN.SqlItem values of every child row whose GLN.ParentID matches. The
            // tmp argument exists only so the compiler can infer T.
            List<T> list = new List<T>();

            // Example: tableName "HostDL_Vlans" and parentID 7 select the rows whose GLN.ParentID
            // equals 7. The parent ID is an int, so it is written into the text directly.
            string query = string.Format("select * from {0} where {1} = {2}", tableName, GLN.ParentID, parentID);
            var execSql = new SqlCommand(query, this.SqlCon);

            try
            {
                using (SqlDataReader reader = execSql.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (!string.IsNullOrEmpty(reader[GLN.SqlItem]?.ToString()))
                        {
                            // A value is kept only if its boxed runtime type is T. Rows from a
                            // column of another type are skipped without error.
                            if (reader[GLN.SqlItem] is T)
                            {
                                list.Add((T)(reader[GLN.SqlItem]));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // On failure the caller receives null, and that null is assigned to the item's
                // property.
                return null;
            }
            finally
            {
                execSql.Dispose();
            }

            return list;
        }

        /// <summary>
        /// 서버 내 관계 테이블에서 부모 ID에 해당하는 데이터 가져오기
        /// </summary>
        private SortableBindingList<T> GetRelateTablesBindList<T>(string tableName, int parentID) where T : new()
        {
            // Builds one T per child row of the parent, mapping every writable, non-ignored
            // property to a same-named column. A missing column throws, so the method returns
            // null.
            SortableBindingList<T> resultList = new SortableBindingList<T>();

            string query = string.Format("select * from {0} where {1} = {2}", tableName, GLN.ParentID, parentID);
            var execSql = new SqlCommand(query, this.SqlCon);

            try
            {
                using (SqlDataReader reader = execSql.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var item = new T();
                        var ps = typeof(T).GetProperties().Where(c => c.CanWrite && !c.IsIgnoreXML());

                        foreach (PropertyInfo p in ps)
                        {
                            if (!string.IsNullOrEmpty(reader[p.Name]?.ToString()))
                            {
                                if (p.PropertyType == typeof(float))
                                {
                                    p.SetValue(item, reader[p.Name].ParseEx(0f));
                                }
                                else
                                {
                                    p.SetValue(item, reader[p.Name]);
                                }
                            }
                        }

                        resultList.Add(item);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                execSql.Dispose();
            }

            return resultList;
        }

        /// <summary>
        /// 서버 내 관계 테이블에서 부모 ID에 해당하는 데이터 가져오기
        /// </summary>
        private HashSet<T> GetRelateTablesHash<T>(string tableName, int parentID) where T : new()
        {
            // Same mapping as GetRelateTablesBindList, but collected in a HashSet. Rows whose
            // objects compare equal under T's equality keep only one entry.
            HashSet<T> resultList = new HashSet<T>();

            string query = string.Format("select * from {0} where {1} = {2}", tableName, GLN.ParentID, parentID);
            var execSql = new SqlCommand(query, this.SqlCon);

            try
            {
                using (SqlDataReader reader = execSql.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var item = new T();
                        var ps = typeof(T).GetProperties().Where(c => c.CanWrite && !c.IsIgnoreXML());

                        foreach (PropertyInfo p in ps)
                        {
                            if (!string.IsNullOrEmpty(reader[p.Name]?.ToString()))
                            {
                                if (p.PropertyType == typeof(float))
                                {
                                    p.SetValue(item, reader[p.Name].ParseEx(0f));
                                }
                                else
                                {
                                    p.SetValue(item, reader[p.Name]);
                                }
                            }
                        }

                        resultList.Add(item);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                execSql.Dispose();
            }

            return resultList;
        }

        /// <summary>
        /// Type 'U' limits sys.objects to user tables, and column 0 of that view is the object
        /// name.
        /// </summary>
        private List<string> GetTableList()
        {
            var list = new List<string>();
            using (var command = new SqlCommand("select * from sys.objects where type = 'U'", this.SqlCon))
            {
                var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    list.Add(reader[0]?.ToString());
                }
                // The reader is closed before returning, so the connection can run the next
                // command.
                reader.Close();
            }
            return list;
        }

        #region Upload Data

        /// <summary>
        /// 위에서 테이블생성후 각 테이블 변수의 형태에 따라 데이터 업로드
        /// </summary>
        private bool UploadDataEachTable(PropertyInfo pi, object obj, int parentID = -1, string addtionalTableName = null)
        {
            // Top-level properties use their own name as the table. Nested ones get the parent
            // table as a prefix, for example HostDL plus Vlans gives HostDL_Vlans.
            string tableName = addtionalTableName == null ? pi.Name : addtionalTableName + "_" + pi.Name;

            // Tables are never created here. MakeTables must have run first, or the upload of this
            // property fails.
            if (IsExistTable(tableName) == false)
                return false;

            //일반 int 탑입일 경우
            if (pi.PropertyType.GetGenericType() == typeof(int))
            {
                // A List<int> is stored as one row per element in the parent-ID and GLN.SqlItem
                // columns of the child table.
                if (pi.GetValue(obj) is List<int> list)
                {
                    if (UploadDataList(tableName, list, parentID) == false)
                    {
                        return false;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }

            //일반 string 탑입일 경우
            if (pi.PropertyType.GetGenericType() == typeof(string))
            {
                if (pi.GetValue(obj) is List<string> list)
                {
                    if (UploadDataList(tableName, list, parentID) == false)
                    {
                        return false;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }

            //그 외 객체
            PropertyInfo[] ps = pi.PropertyType.GetGenericType().GetProperties();

            // Lists of objects are written property by property. HashSet<ItemsGrid> is handled
            // separately because a HashSet is not an IList.
            if (pi.GetValue(obj) is IList objList)
            {
                if (UploadDataList(tableName, objList, ps, parentID) == false)
                {
                    return false;
                }
                return true;
            }
            else if (pi.GetValue(obj) is HashSet<ItemsGrid> hashGrid)
            {
                if (UploadDataList(tableName, hashGrid, ps, parentID) == false)
                {
                    return false;
                }
                return true;
            }

            // Any other value, including null, counts as a failed upload.
            return false;
        }

        /// <summary>
        /// 위에서 테이블생성후 각 테이블 변수의 형태에 따라 데이터 업로드
        /// </summary>
        private bool UploadDataList<T>(string tableName, List<T> list, int parentID)
        {
            // Scalar lists always write the parent ID, including the -1 default for a top-level
            // list.
            List<string> colList = new List<string>
            {
                GLN.ParentID,
                GLN.SqlItem
            };

            foreach (var item in list)
            {
                // Ints are passed unchanged so the int column receives a number. Every other
                // element is passed as its ToString text.
                object itemValue = item is int ? (object)item : item.ToString();
                List<string> strValueList = new List<string>
                {
                    parentID.ToString(),
                    "@item"
                };
               
                // Example: parentID 7 and an item of 20 give INSERT INTO HostDL_Vlans (ParentID,
                // SqlItem) VALUES (7, @item) with @item = 20, using the GLN column names.
                string sql = "INSERT INTO " + tableName + " (" + string.Join(",", colList) + ") VALUES (" + string.Join(",", strValueList) + ")";

                using (var command = this.SqlCon.CreateCommand())
                {
                    try
                    {
                        command.CommandText = sql;
                        command.Parameters.AddWithValue("@item", itemValue);
                        command.ExecuteNonQuery();
                        continue;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        // Each element is its own INSERT with no transaction, so rows inserted
                        // before the failure stay in the table.
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// A dictionary table holds every value list in one table, each row carrying its key in
        /// the GLN.SqlItem column that DownloadDataEachTable groups by.
        /// </summary>
        private bool UploadDataList(string tableName, IDictionary dicList, PropertyInfo[] ps)
        {
            foreach (DictionaryEntry entry in dicList)
            {
                // The key is cast straight to int, so a dictionary with keys of another type
                // throws here instead of returning false.
                if (UploadDataList(tableName, (IEnumerable)entry.Value, ps, (int)entry.Key, GLN.SqlItem) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts one row per element, with the element's scalar properties as columns. Each
        /// generic property is uploaded to its own child table, keyed by the element's ID.
        /// </summary>
        private bool UploadDataList<T>(string tableName, T list, PropertyInfo[] ps, int parentID, string parentColumn = null) where T : IEnumerable
        {
            foreach (var tmp in list)
            {
                List<string> strValueList = new List<string>();
                List<string> colList = new List<string>();
                List<SqlParameter> paramList = new List<SqlParameter>();

                // A parent ID of -1 marks a top-level table, which has no parent column.
                // Dictionary uploads pass GLN.SqlItem as the column, so the key lands where
                // DownloadDataEachTable groups by it.
                if (parentID > -1)
                {
                    strValueList.Add(parentID.ToString());
                    colList.Add(parentColumn ?? GLN.ParentID);
                }

                //Summarized Data 일 경우는 MDB의 Table Name이 아닌 ItemsSummarized 이름으로 가야함
                string tmpTableName;
                // A summary item is written to its own table, the key of GLN.SUM_TYPES whose value
                // is the item's exact runtime type, not to the table named by the caller.
                if (GLN.SUM_TYPES.Values.Any(c => c == tmp.GetType()))
                {
                    var tmpKvp = GLN.SUM_TYPES.FirstOrDefault(c => c.Value == tmp.GetType());
                    tmpTableName = tmpKvp.Key;
                }
                else
                {
                    tmpTableName = tableName;
                }

                foreach (PropertyInfo p in tmp.GetType().GetProperties().Where(c => c.CanWrite && !c.IsIgnoreXML()))
                {
                    if (p.PropertyType == typeof(string))
                    {
                        // Parameters are numbered by how many exist so far, @p0, @p1 and on, so
                        // names stay unique within one INSERT. A null string becomes SQL NULL.
                        string paramName = "@p" + paramList.Count;
                        colList.Add("\"" + p.Name + "\"");
                        strValueList.Add(paramName);
                        paramList.Add(new SqlParameter(paramName, p.GetValue(tmp) ?? DBNull.Value));
                    }
                    else if (p.PropertyType == typeof(bool))
                    {
                        colList.Add("\"" + p.Name + "\"");
                        // Booleans are written as the bit literals 1 and 0.
                        if ((bool)p.GetValue(tmp) == true)
                        {
                            strValueList.Add("1");
                        }
                        else
                        {
                            strValueList.Add("0");
                        }
                    }
                    else if (p.PropertyType.IsGenericType == true)
                    {
                        // Child rows are inserted before this element's own INSERT. If the child
                        // upload fails, the element itself is never inserted, but child rows
                        // already written remain.
                        int tmpParentID = GetParentID(ps, tmp);

                        if (!UploadDataEachTable(p, tmp, tmpParentID, tmpTableName))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        colList.Add("\"" + p.Name + "\"");
                        // The invariant culture keeps the decimal point a period, so 1.5f is
                        // written as 1.5 and not 1,5, which SQL would read as two values.
                        strValueList.Add(Convert.ToString(p.GetValue(tmp), System.Globalization.CultureInfo.InvariantCulture));
                    }
                }

                string sql = "INSERT INTO " + tmpTableName + " (" + string.Join(",", colList) + ") VALUES (" + string.Join(",", strValueList) + ")";

                using (var command = this.SqlCon.CreateCommand())
                {
                    try
                    {
                        command.CommandText = sql;
                        // Only string values go through parameters. The other values are already
                        // part of the SQL text.
                        command.Parameters.AddRange(paramList.ToArray());
                        command.ExecuteNonQuery();
                        continue;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the ID of an element through the property list built for the collection's element
        /// type, using ParseEx with -1 as its argument.
        /// </summary>
        private int GetParentID(PropertyInfo[] ps, object item)
        {
            foreach (PropertyInfo p in ps)
            {
                if (p.Name == "ID")
                {
                    return p.GetValue(item).ParseEx(-1);
                }
            }
            // An element type without an ID property cannot link child rows, so the upload aborts
            // with an exception.
            throw new Exception();
        }

        /// <summary>
        /// Uploads a dictionary property into the table AddDicTable created, taking the column list
        /// from the type of the dictionary's values.
        /// </summary>
        private bool UploadDicDataEachTable(PropertyInfo pi, object obj)
        {
            string tableName = pi.Name;

            if (IsExistTable(tableName) == false)
                return false;

            // Index 1 is the dictionary's value type. GetGenericType is applied to it to get the
            // row type whose properties become columns.
            PropertyInfo[] ps = pi.PropertyType.GetGenericArguments()[1].GetGenericType().GetProperties();

            if (pi.GetValue(obj) is IDictionary dicList)
            {
                if (UploadDataList(tableName, dicList, ps) == false)
                {
                    return false;
                }
                return true;
            }

            return false;
        }
        
        #endregion

        /// <summary>
        /// Brings an existing dictionary table up to date with the value type. Columns are only
        /// added, never dropped or retyped, so a property whose type changed keeps its old column.
        /// </summary>
        private bool CheckAndAddDicColumns(PropertyInfo pi)
        {
            string tableName = pi.Name;
            PropertyInfo[] ps = pi.PropertyType.GetGenericArguments()[1].GetGenericType().GetProperties();

            foreach (PropertyInfo p in ps.Where(c => c.CanWrite && !c.IsIgnoreXML()))
            {
                if (p.PropertyType.IsGenericType == true)
                {
                    if (IsExistTable(tableName + "_" + p.Name) == false)
                    {
                        if (AddTable(tableName + "_" + p.Name, p, true) == false)
                        {
                            return false;
                        }
                    }

                    // Child columns are checked under the parent table's name, for example SiDic
                    // plus Grids gives SiDic_Grids, the same name used when uploading.
                    if (CheckAndAddColumns(p, pi.Name ?? "") == false)
                    {
                        return false;
                    }

                    continue;
                }

                //아래는 일반 컬럼 추가 작업
                string tmpType = GetColType(p);
                if (tmpType == null)
                {
                    return false;
                }

                // IF NOT EXISTS makes the ALTER a no-op for a column that is already there, so
                // this runs safely on every MakeTables call.
                string queryStr = @"IF NOT EXISTS (SELECT * FROM sys.columns WHERE name = '" + p.Name + @"' AND object_id = Object_ID('[dbo].[" + tableName + @"]')) " +
                    @"BEGIN ALTER TABLE [dbo].[" + tableName + @"] ADD " + @"""" + p.Name + @"""" + " " + tmpType + @" END";

                try
                {
                    using (var command = new SqlCommand(queryStr, this.SqlCon))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 이 메서드 호출 전 IsExistTable에서 테이블 존재 유무 확인하는 내용이 선행되어야 함
        /// </summary>
        private bool CheckAndAddColumns(PropertyInfo pi, string additionalTableName = "")
        {
            // An empty prefix means a top-level table. A List<int> needs only its GLN.SqlItem
            // column, and every other type is checked column by column through its element type.
            string tableName = additionalTableName == "" ? pi.Name : additionalTableName + "_" + pi.Name;

            //일반 int 탑입일 경우
            if (pi.PropertyType == typeof(List<int>))
            {
                // Only the value column is ensured here. The parent-ID column is expected to have
                // been added when AddTable created the child table.
                string tmpType = "int";

                string queryStr = @"IF NOT EXISTS (SELECT * FROM sys.columns WHERE name = '" + GLN.SqlItem + @"' AND object_id = Object_ID('[dbo].[" + tableName + @"]')) " +
                @"BEGIN ALTER TABLE [dbo].[" + tableName + @"] ADD " + @"""" + GLN.SqlItem + @"""" + " " + tmpType + @" END";

                try
                {
                    using (var command = new SqlCommand(queryStr, this.SqlCon))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
            else if (CheckAndAddColumnsWithType(pi.PropertyType.GetGenericType(), tableName) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 참조테이블까지 연결한 Type에 대한 컬럼 체크 및 생성
        /// </summary>
        private bool CheckAndAddColumnsWithType(Type type, string tableName)
        {
            // A generic type is replaced by the type GetGenericType returns, so a list type is
            // checked through its elements' properties.
            PropertyInfo[] ps = type.GetProperties();
            if (type.IsGenericType)
            {
                ps = type.GetGenericType().GetProperties();
            }

            foreach (PropertyInfo p in ps.Where(c => c.CanWrite && !c.IsIgnoreXML()))
            {
                // Nested collections become child tables. A missing child table is created, and an
                // existing one is extended through CheckAndAddColumns.
                if (p.PropertyType.IsGenericType == true)
                {
                    if (IsExistTable(tableName + "_" + p.Name) == false)
                    {
                        if (AddTable(tableName + "_" + p.Name, p, true) == false)
                        {
                            return false;
                        }
                    }

                    // The current table name becomes the prefix for the next level, so deeper
                    // nesting keeps lengthening the name, for example A_B_C.
                    if (CheckAndAddColumns(p, tableName ?? "") == false)
                    {
                        return false;
                    }

                    continue;
                }

                //아래는 일반 컬럼 추가 작업
                string tmpType = GetColType(p);
                if (tmpType == null)
                {
                    return false;
                }

                // Column and table names are placed directly into the text, and the column is
                // added only if sys.columns lacks it for this table.
                string queryStr = @"IF NOT EXISTS (SELECT * FROM sys.columns WHERE name = '" + p.Name + @"' AND object_id = Object_ID('[dbo].[" + tableName + @"]')) " +
                    @"BEGIN ALTER TABLE [dbo].[" + tableName + @"] ADD " + @"""" + p.Name + @"""" + " " + tmpType + @" END";

                try
                {
                    using (var command = new SqlCommand(queryStr, this.SqlCon))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception)
                {
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// DB서버 내 테이블 존재 유무 확인
        /// </summary>
        private bool IsExistTable(string tableName)
        {
            // OBJECT_ID returns NULL when no object has the name. It matches objects of any kind,
            // so a view with the same name also counts as existing.
            bool retResult = false;
            using (var command = new SqlCommand("SELECT OBJECT_ID(@tableName)", this.SqlCon))
            {
                // The name is passed as a parameter. A null name becomes SQL NULL, and the method
                // then returns false.
                command.Parameters.AddWithValue("@tableName", (object)tableName ?? DBNull.Value);
                var reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // A NULL result turns into an empty string, which means the table does not
                    // exist.
                    if (string.IsNullOrEmpty(reader[0]?.ToString()))
                    {
                        retResult = false;
                    }
                    else
                    {
                        retResult = true;
                    }
                }
                reader.Close();
                return retResult;
            }
        }

        /// <summary>
        /// Creates the table for a dictionary property. Its first column holds the dictionary key,
        /// and the remaining columns come from the value type's scalar properties.
        /// </summary>
        private bool AddDicTable(string tableName, PropertyInfo pi)
        {
            List<string> colList = new List<string>();

            //Index Column 추가
            colList.Add("[" + GLN.SqlItem + "]" + " int");

            PropertyInfo[] ps = pi.PropertyType.GetGenericArguments()[1].GetGenericType().GetProperties();

            foreach (var p in ps.Where(c => c.CanWrite && !c.IsIgnoreXML()))
            {
                if (p.PropertyType.IsGenericType == true)
                {
                    // Child tables for nested collections are created before this table. If the
                    // CREATE below fails, those child tables remain.
                    if (IsExistTable(tableName + "_" + p.Name) == false)
                    {
                        if (AddTable(tableName + "_" + p.Name, p, true) == false)
                        {
                            return false;
                        }
                    }
                    continue;
                }
                string tmpType = GetColType(p);
                if (tmpType == null)
                {
                    return false;
                }
                colList.Add("[" + p.Name + "]" + " " + tmpType);
            }

            // CREATE TABLE fails for a name that already exists, so MakeTables only calls this
            // after IsExistTable returned false.
            string queryStr = "CREATE TABLE " + tableName + "(" + string.Join(",", colList) + ")";
            try
            {
                using (var command = new SqlCommand(queryStr, this.SqlCon))
                {
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates a table for a collection property, recursing into child tables for nested
        /// collections. IsSecoundNest adds the parent-ID column that child rows use to point at
        /// their owner.
        /// </summary>
        private bool AddTable(string tableName, PropertyInfo pi, bool IsSecoundNest = false)
        {
            List<string> colList = new List<string>();

            //자신의 부모에 대한 ID 컬럼 정보 추가
            if (IsSecoundNest)
            {
                // Child tables get the parent-ID column first; the upload fills it with the
                // owner's ID.
                colList.Add(GLN.ParentID + " int");
            }

            //일반 int, string 탑입일 경우
            if (pi.PropertyType == typeof(List<int>))
            {
                colList.Add("[" + GLN.SqlItem + "]" + " int");
            }
            else if (pi.PropertyType == typeof(List<string>))
            {
                // List<string> elements are stored as nvarchar(50), so an element longer than 50
                // characters makes its INSERT fail.
                colList.Add("[" + GLN.SqlItem + "]" + " nvarchar(50)");
            }
            else
            {
                PropertyInfo[] ps = pi.PropertyType.GetGenericType().GetProperties();
                // When the element type is itself generic, the properties come from one level
                // deeper, and a parent-ID column is added here for that nesting level.
                if (pi.PropertyType.GetGenericType().IsGenericType)
                {
                    ps = pi.PropertyType.GetGenericType().GetGenericType().GetProperties();
                    colList.Add(GLN.ParentID + " int");
                }

                foreach (var p in ps.Where(c => c.CanWrite && !c.IsIgnoreXML()))
                {
                    if (p.PropertyType.IsGenericType == true)
                    {
                        // Nested collections add no column to this table. Each gets its own child
                        // table named after this table and the property.
                        if (IsExistTable(tableName + "_" + p.Name) == false)
                        {
                            if (AddTable(tableName + "_" + p.Name, p, true) == false)
                            {
                                return false;
                            }
                        }
                        continue;
                    }
                    string tmpType = GetColType(p);
                    if (tmpType == null)
                    {
                        return false;
                    }
                    colList.Add("[" + p.Name + "]" + " " + tmpType);
                }
            }
          
            // Example: pi of type List<int> with IsSecoundNest true gives CREATE TABLE X(ParentID
            // int, [SqlItem] int), using the GLN column names.
            string queryStr = "CREATE TABLE " + tableName + "(" + string.Join(",", colList) + ")";
            try
            {
                using (var command = new SqlCommand(queryStr, this.SqlCon))
                {
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 참조테이블까지 연결한 Type에 대한 테이블 생성
        /// </summary>
        private bool AddTableWithType(string tableName, Type type, bool IsSecoundNest = false)
        {
            // Same as AddTable, but takes the row type directly. It is used for the summary
            // tables, which have no matching property on DBnetData.
            List<string> colList = new List<string>();

            //자신의 부모에 대한 ID 컬럼 정보 추가
            if (IsSecoundNest)
            {
                colList.Add(GLN.ParentID + " int");
            }

            PropertyInfo[] ps = type.GetProperties();
            // A generic type contributes the properties of the type GetGenericType returns, plus a
            // parent-ID column.
            if (type.IsGenericType)
            {
                ps = type.GetGenericType().GetProperties();
                colList.Add(GLN.ParentID + " int");
            }

            foreach (var p in ps.Where(c => c.CanWrite && !c.IsIgnoreXML()))
            {
                if (p.PropertyType.IsGenericType == true)
                {
                    if (IsExistTable(tableName + "_" + p.Name) == false)
                    {
                        if (AddTable(tableName + "_" + p.Name, p, true) == false)
                        {
                            return false;
                        }
                    }
                    continue;
                }
                string tmpType = GetColType(p);
                if (tmpType == null)
                {
                    return false;
                }
                colList.Add("[" + p.Name + "]" + " " + tmpType);
            }

            string queryStr = "CREATE TABLE " + tableName + "(" + string.Join(",", colList) + ")";
            try
            {
                using (var command = new SqlCommand(queryStr, this.SqlCon))
                {
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a scalar property to its SQL column type. Only int, float, string and bool are
        /// supported, and any other type throws instead of returning null.
        /// </summary>
        private string GetColType(PropertyInfo p)
        {
            if (p.PropertyType == typeof(int))
            {
                return "int";
            }
            else if (p.PropertyType == typeof(float))
            {
                // SQL float is double precision, which is why downloads read it back through
                // ParseEx before setting a float property.
                return "float";
            }
            else if (p.PropertyType == typeof(string))
            {
                // Strings are capped at 50 characters, so a longer value makes its INSERT fail.
                return "nvarchar(50)";
            }
            else if (p.PropertyType == typeof(bool))
            {
                return "bit";
            }
            // The exception escapes MakeTables to its caller, so a new scalar property type needs
            // a mapping here before its table can be created.
            throw new Exception(string.Format("Cannot get columns {0} {1}", p.PropertyType, p.Name));
        }
    }
}
