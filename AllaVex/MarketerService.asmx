<%@ WebService Language="C#" CodeBehind="MarketerService.asmx.cs" Class="AllaVex.MarketerService" %>
