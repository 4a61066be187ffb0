<%@ Page Language="C#" %>
<%@ Import Namespace="Formsy.Web" %>
<%@ Import Namespace="Formsy.Web.Settings" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Licensed.Text = License.EnsureLicense() ? "licensed" : "not licensed";
        PrevalueHelper.LoadDropDown("~/items.xml", "//item", Colours).DataBind();
        PrevalueHelper.LoadDropDown("Small, Medium,\nLarge", Sizes).DataBind();
    }
</script>
<html>
<body>
    <form runat="server">
        <asp:Label ID="Licensed" runat="server" />
        <asp:DropDownList ID="Colours" runat="server" />
        <asp:DropDownList ID="Sizes" runat="server" />
    </form>
</body>
</html>
