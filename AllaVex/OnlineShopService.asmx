<%@ WebService Language="C#" CodeBehind="OnlineShopService.asmx.cs" Class="AllaVex.OnlineShopService" %>
