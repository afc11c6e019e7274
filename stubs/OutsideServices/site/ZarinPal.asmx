<%-- Stand-in for the ZarinPal payment gateway's SOAP service; its code is stubs/OutsideServices/ZarinPal.cs. --%>
<%@ WebService Language="C#" Class="OutsideServices.ZarinPal" %>
