<%@ Application Language="C#" %>
<%@ Import Namespace="System.Web.Mvc" %>
<%@ Import Namespace="System.Web.Routing" %>
<script runat="server">
    // The host's part: route GET /<controller>/<action> to the plug-in controllers found in bin/.
    void Application_Start()
    {
        RouteTable.Routes.MapRoute("default", "{controller}/{action}");
    }
</script>
