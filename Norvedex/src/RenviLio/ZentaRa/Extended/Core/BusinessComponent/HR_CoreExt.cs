/*
 * Reads HR master data (violation subcategories, positions, jobs and directorates) from the
 * database and returns each set as an untyped ArrayList of code/description rows for lookup lists.
 * Each method opens its own ZentaRaEntities context, runs one query, copies the rows into the list
 * and disposes the context before returning, so calls share no database state. Apart from the
 * subcategory filter, a record counts as active when its start_date is on or before today and its
 * end_date on or after it, with today formatted by Converter.DatetimeToDateStrDB8.
 */
using System;
using System.Linq;
using SolreraIS.ZentaRa.Product.Core.DataComponent;
using System.Collections;
using SolreraIS.ZentaRa.Product.HR.WebComponent.Util;
using SolreraIS.Core.DataAccess;

namespace RenviLio.ZentaRa.Extended.Core.BusinessComponent
{
    public class HR_CoreExt
    {
        private string _landscape { get; set; }
        private string _userId { get; set; }
        
        /// <summary>
        /// Stores the landscape value for this instance.
        /// </summary>
        public HR_CoreExt(string landscape)
        {
            _landscape = landscape;
        }

        /// <summary>
        /// An empty code_viol_category returns every subcategory in landscape 100. Any other value,
        /// null included, is compared against code_viol_category, so an unknown code yields an
        /// empty list rather than an error.
        /// </summary>
        public ArrayList GetSubViolCatFilter(string code_viol_category)
        {
            var result = new ArrayList();
            var entitys = new ZentaRaEntities();
            try
            {
                // Both queries are deferred, so only the one enumerated in the chosen branch
                // actually reaches the database.
                var all = (from x in entitys.hr_md_violation_subcategory where x.landscape == "100" select new { code = x.code_viol_subcategory, desc = x.description_violet_category });
                var byCategory = (from x in entitys.hr_md_violation_subcategory where x.landscape == "100" && x.code_viol_category == code_viol_category select new { code = x.code_viol_subcategory, desc = x.description_violet_category });

                if (code_viol_category == "")
                {
                    foreach (var j in all)
                    {
                        result.Add(j);
                    }
                }
                else
                {
                    foreach (var j in byCategory)
                    {
                        result.Add(j);
                    }
                }
                return result;
            }
            finally
            {
                // Disposes the context whether enumeration succeeds or throws, the same guarantee
                // the using blocks give the methods below.
                if (entitys != null)
                    entitys.Dispose();
            }
        }

        /// <summary>
        /// Untuk mendapatkan masterdata position dengan status aktif 
        /// </summary>
        public ArrayList GetPositionActive()
        {
            ArrayList result = new ArrayList();

            using (ZentaRaEntities entitys = new ZentaRaEntities())
            {
                DBParameter[] paramValue, paramSQLType;

                    // Both date bounds use this one value and are inclusive, so a position that
                    // starts or ends today is still returned.
                    string now8 = Converter.DatetimeToDateStrDB8(DateTime.Today);
                    paramValue = new DBParameter[0];
                    paramSQLType = new DBParameter[0];

                    string whereClause = string.Empty;
                    // The date is written into the SQL text itself, which is why both parameter
                    // arrays stay empty. Like the LINQ methods, it reads landscape 100 only.
                    string sql = string.Format(" SELECT [object] AS code, [description] AS [desc] FROM dbo.hr_md_orm_object WHERE landscape = '100' AND class = 'P' AND start_date <= '{0}' AND end_date >= '{1}'", now8, now8);
                

                    // Each row comes back as a dictionary keyed code and desc, not as an anonymous
                    // object like the other methods return. Callers reading the list must handle
                    // that shape.
                    var listDic = DbUtil.Instance.database.ExecuteToDictionary(paramSQLType, ref paramValue, sql, ref whereClause);
                    foreach (var dic in listDic)
                    {
                        result.Add(dic);
                    }
                
                    return result;
            }
        }

        /// <summary>
        /// Untuk mendapatkan masterdata position (code, abbr/disp name) dengan status aktif
        /// </summary>
        public ArrayList GetPositionAbbrActive()
        {
            ArrayList result = new ArrayList();

            using (ZentaRaEntities entitys = new ZentaRaEntities())
            {
                string now8 = Converter.DatetimeToDateStrDB8(DateTime.Today);
                // CompareTo on the stored date strings is evaluated inside the query. The <= 0 and
                // >= 0 tests keep rows whose validity period contains today.
                var data = (from x in entitys.hr_md_orm_object
                            where
                                x.landscape == "100" && x.@class == "P" &&
                                x.start_date.CompareTo(now8) <= 0 &&
                                x.end_date.CompareTo(now8) >= 0
                            select new
                            {
                                // Class P rows, with the abbreviation as desc, where
                                // GetPositionActive returns the full description for the same
                                // rows.
                                code = x.@object,
                                desc = x.abbreviation
                            });

                // Copying the rows here runs the query while the context is still open. Returning
                // the query itself would leave it to run after the context is disposed.
                foreach (var d in data)
                {
                    result.Add(d);
                }

                return result;
            }
        }

        /// <summary>
        /// Untuk mendapatkan masterdata jab dengan status aktif
        /// </summary>
        public ArrayList GetJobActive()
        {
            ArrayList result = new ArrayList();

            using (ZentaRaEntities entitys = new ZentaRaEntities())
            {
                string now8 = Converter.DatetimeToDateStrDB8(DateTime.Today);
                // Same active-date rule as the position queries, but for class J objects.
                var data = (from x in entitys.hr_md_orm_object
                            where
                                x.landscape == "100" && x.@class == "J" &&
                                x.start_date.CompareTo(now8) <= 0 &&
                                x.end_date.CompareTo(now8) >= 0
                            select new
                            {
                                // desc holds the full description. GetJobAbbrActive returns the
                                // abbreviation for the same rows.
                                code = x.@object,
                                desc = x.description
                            });

                foreach (var d in data)
                {
                    result.Add(d);
                }

                return result;
            }
        }

        /// <summary>
        /// Untuk mendapatkan masterdata jab (code, abbr/disp name) dengan status aktif
        /// </summary>
        public ArrayList GetJobAbbrActive()
        {
            ArrayList result = new ArrayList();

            using (ZentaRaEntities entitys = new ZentaRaEntities())
            {
                string now8 = Converter.DatetimeToDateStrDB8(DateTime.Today);
                var data = (from x in entitys.hr_md_orm_object
                            where
                                x.landscape == "100" && x.@class == "J" &&
                                x.start_date.CompareTo(now8) <= 0 &&
                                x.end_date.CompareTo(now8) >= 0
                            select new
                            {
                                code = x.@object,
                                desc = x.abbreviation
                            });

                foreach (var d in data)
                {
                    result.Add(d);
                }

                return result;
            }
        }

        /// <summary>
        /// Untuk mendapatkan masterdata directorat (code, description) dengan status aktif
        /// </summary>
        public ArrayList GetDirectorateActive()
        {
            ArrayList result = new ArrayList();

            using (ZentaRaEntities entitys = new ZentaRaEntities())
            {
                string now8 = Converter.DatetimeToDateStrDB8(DateTime.Today);
                // An organisation object is kept only if a matching hr_md_orm_o_o row is also
                // active today at org_level 01. The join has no Distinct, so an object yields one
                // result per matching link row.
                var data = (from obj in entitys.hr_md_orm_object
                            join o in entitys.hr_md_orm_o_o on obj.@object equals o.@object
                            where
                                obj.landscape == "100" && obj.@class == "O" &&
                                obj.start_date.CompareTo(now8) <= 0 &&
                                obj.end_date.CompareTo(now8) >= 0 &&
                                o.landscape == "100" && o.org_level == "01" &&
                                o.start_date.CompareTo(now8) <= 0 &&
                                o.end_date.CompareTo(now8) >= 0
                            select new
                            {
                                code = obj.@object,
                                desc = obj.description
                            });

                foreach (var d in data)
                {
                    result.Add(d);
                }

                return result;
            }
        }
    }
}
