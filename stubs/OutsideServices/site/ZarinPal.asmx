<%@ WebService Language="C#" Class="OutsideServices.ZarinPal" %>
