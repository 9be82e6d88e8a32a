/*
 * Plain record of eleven settable string properties with no logic; date-named values are kept as
 * text, so callers must parse them.
 */
namespace Norvedex.ZentaRa.Extended.Core.BusinessComponent
{
    public class V_ObjectHistory
    {
        public string description { get; set; }
        public string alias { get; set; }
        public string abbreviation { get; set; }
        /// <summary>
        /// The @ prefix lets keywords class and object serve as property names.
        /// </summary>
        public string @class { get; set; }
        public string class_desc { get; set; }
        public string end_date { get; set; }
        public string last_change { get; set; }
        public string @object { get; set; }
        public string object_desc { get; set; }
        public string start_date { get; set; }
        public string user_change { get; set; }
    }
}
