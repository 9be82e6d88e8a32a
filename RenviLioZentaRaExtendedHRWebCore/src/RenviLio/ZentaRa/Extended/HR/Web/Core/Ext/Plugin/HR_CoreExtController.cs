/*
 * Serves HR lookup lists to clients as JSON. Each action creates its own HR_CoreExt with the
 * argument "100", calls one matching lookup method and returns the result, so the actions share no
 * state and need no call order.
 */
using RenviLio.ZentaRa.Extended.Core.BusinessComponent;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace RenviLio.ZentaRa.Extended.HR.Web.Core.Ext.Plugin
{
    public class HR_CoreExtController : Controller
    {
        public JsonResult GetSubViolCatFilter(string code_viol_category)
        {
            HR_CoreExt coreObj = new HR_CoreExt("100");

            // A missing query value becomes an empty string, so the lookup never receives null.
            code_viol_category = code_viol_category == null ? "" : code_viol_category;

            // AllowGet is needed because MVC's JsonResult refuses GET requests by default.
            return Json(coreObj.GetSubViolCatFilter(code_viol_category), JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetPositionActive()
        {

            HR_CoreExt coreObj = new HR_CoreExt("100");
            // Serialized with Json.NET and returned as a ContentResult with a JSON content type,
            // so the output follows Json.NET formatting and no AllowGet flag applies.
            var jsonResult =JsonConvert.SerializeObject(coreObj.GetPositionActive());
            return Content(jsonResult, "application/json");
        }

        public JsonResult GetPositionAbbrActive()
        {
            HR_CoreExt coreObj = new HR_CoreExt("100");
            
            return Json(coreObj.GetPositionAbbrActive(), JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetJobActive()
        {
            HR_CoreExt coreObj = new HR_CoreExt("100");

            return Json(coreObj.GetJobActive(), JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetJobAbbrActive()
        {
            HR_CoreExt coreObj = new HR_CoreExt("100");
            
            return Json(coreObj.GetJobAbbrActive(), JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetDirectorateActive()
        {
            HR_CoreExt coreObj = new HR_CoreExt("100");
            
            return Json(coreObj.GetDirectorateActive(), JsonRequestBehavior.AllowGet);
        }
    }

    internal class LargeJsonResult
    {
    }
}
