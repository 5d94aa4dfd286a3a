' Shows and changes a softphone license through an HTTP JSON API whose address and session come
' from the query string on first load and then travel in hidden fields across postbacks. Each
' handler calls CallSoftphone with an optional form, which returns the decoded reply, and
' ShowLicense switches panels and renders the status and counters from it.
Imports System
Imports System.Collections.Generic
Imports System.Collections.Specialized
Imports System.Net
Imports System.Text
Imports System.Web
Imports System.Web.Script.Serialization

Partial Class licensing_devMIA_license
    Inherits System.Web.UI.Page

    Protected Sub Page_Load(sender As Object, e As EventArgs) Handles Me.Load
        ' Query values are read only on the first request; later postbacks depend on the hidden
        ' fields still holding them.
        If IsPostBack Then Return
        hid_SoftphoneSession.Value = Request.QueryString("session")
        hid_SoftphoneApi.Value = Request.QueryString("api")
        lnk_gotoActivateLicense.Text = "I have a license"
        lnk_gotoActivateLicense.NavigateUrl = "#"
        ' Passing Nothing makes CallSoftphone send a plain GET, which only reads the current
        ' license state.
        ShowLicense(CallSoftphone(Nothing))
    End Sub

    Protected Sub btn_activateLicense_ServerClick(sender As Object, e As EventArgs)
        ShowLicense(CallSoftphone(New NameValueCollection From {{"action", "activate"}, {"customerNumber", tbox_customerNumber.Text}, {"licenseKey", tbox_licenseKey.Text}}))
    End Sub

    Protected Sub btn_deactivateLicense_ServerClick(sender As Object, e As EventArgs)
        ShowLicense(CallSoftphone(New NameValueCollection From {{"action", "deactivate"}}))
    End Sub

    Private Function CallSoftphone(form As NameValueCollection) As Dictionary(Of String, Object)
        ' Only the session is URL-encoded; the api value is used exactly as it arrived.
        Dim url As String = hid_SoftphoneApi.Value & "?session=" & HttpUtility.UrlEncode(hid_SoftphoneSession.Value)
        Using client As New WebClient()
            ' With a form, WebClient.UploadValues sends a form-encoded POST; the reply is read as
            ' UTF-8 JSON into a dictionary.
            Dim answer As Byte() = If(form Is Nothing, client.DownloadData(url), client.UploadValues(url, form))
            Return New JavaScriptSerializer().Deserialize(Of Dictionary(Of String, Object))(Encoding.UTF8.GetString(answer))
        End Using
    End Function

    Private Sub ShowLicense(license As Dictionary(Of String, Object))
        ' The reply must contain "licensed", or the lookup throws before anything is shown.
        Dim licensed As Boolean = CBool(license("licensed"))
        git_TfrmLicenseSplash.Visible = Not licensed
        git_TfrmSettingsEditor.Visible = licensed
        If license.ContainsKey("error") Then
            lbl_licenseKey.InnerText = CStr(license("error"))
            lbl_licenseKey.Attributes("class") = "git-form-label text-danger"
            ' Toggling the landing and input blocks reveals the key entry fields beside the error
            ' text.
            ClientScript.RegisterStartupScript(Me.GetType(), "keyEntry", "$('.git_TfrmLicenseSplash_landing, .git_TfrmLicenseSplash_inputs').toggle();", True)
        End If
        ' Status and counters are read only when licensed, so an unlicensed reply may omit them.
        If Not licensed Then Return
        lbl_license_status.Text = HttpUtility.HtmlEncode(license("status"))
        i_license_status.Attributes("class") = "fal fa-check-circle"
        ' Clearing first stops repeated calls from stacking rows; counters {"seats": 3} render one
        ' read-only field labelled seats holding 3.
        div_inputs_wrapper.InnerHtml = ""
        For Each counter As KeyValuePair(Of String, Object) In CType(license("counters"), Dictionary(Of String, Object))
            div_inputs_wrapper.InnerHtml &= String.Format("<div class=""form-group""><label class=""git-form-label"">{0}</label><input class=""form-control"" readonly value=""{1}"" /></div>",
                                                          HttpUtility.HtmlEncode(counter.Key), HttpUtility.HtmlEncode(counter.Value))
        Next
    End Sub

End Class
