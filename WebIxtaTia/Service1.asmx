<%@ WebService Language="C#" Class="WebIxtaTia.Service1" %>
