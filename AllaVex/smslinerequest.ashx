<%@ WebHandler Language="C#" CodeBehind="smslinerequest.ashx.cs" Class="AllaVex.smslinerequest" %>
