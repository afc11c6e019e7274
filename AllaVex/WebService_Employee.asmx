<%@ WebService Language="C#" CodeBehind="WebService_Employee.cs" Class="AllaVex.WebService_Employee" %>
