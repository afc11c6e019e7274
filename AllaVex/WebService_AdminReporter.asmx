<%@ WebService Language="C#" CodeBehind="WebService_AdminReporter.asmx.cs" Class="AllaVex.WebService_AdminReporter" %>
