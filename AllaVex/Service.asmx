<%@ WebService Language="C#" CodeBehind="Service.asmx.cs" Class="AllaVex.Service" %>
