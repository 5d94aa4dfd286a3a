<%@ WebHandler Language="VB" Class="SoftphoneApi" %>
' Plain stand-in for the softphone's license API (a host program, not rebuilt): licenses kept in memory, activation always refused.
Imports System.Collections.Generic
Imports System.Collections.Specialized
Imports System.Web
Imports System.Web.Script.Serialization

Public Class SoftphoneApi
    Implements IHttpHandler

    Private Shared ReadOnly Licenses As New Dictionary(Of String, Dictionary(Of String, Object))

    Public Sub ProcessRequest(context As HttpContext) Implements IHttpHandler.ProcessRequest
        Dim session As String = context.Request.QueryString("session")
        Dim form As NameValueCollection = context.Request.Form
        Dim serializer As New JavaScriptSerializer()
        Dim answer As New Dictionary(Of String, Object) From {{"licensed", False}}
        SyncLock Licenses
            Select Case form("action")
                Case "deactivate"
                    Licenses.Remove(session)
                Case "licenseForTest"
                    Licenses(session) = New Dictionary(Of String, Object) From {{"licensed", True}, {"status", form("status")}, {"counters", serializer.DeserializeObject(form("counters"))}}
            End Select
            If Licenses.ContainsKey(session) Then answer = New Dictionary(Of String, Object)(Licenses(session))
        End SyncLock
        If form("action") = "activate" Then answer("error") = "The license server refused this license."
        context.Response.ContentType = "application/json"
        context.Response.Write(serializer.Serialize(answer))
    End Sub

    Public ReadOnly Property IsReusable As Boolean Implements IHttpHandler.IsReusable

End Class
