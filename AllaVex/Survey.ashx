<%@ WebHandler Language="C#" CodeBehind="Survey.ashx.cs" Class="AllaVex.Survey" %>
