<%@ WebHandler Language="C#" CodeBehind="smslinestatus.ashx.cs" Class="AllaVex.smslinestatus" %>
