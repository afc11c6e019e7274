<%-- Stand-in for the SymeRen SMS panel's SOAP service; its code is stubs/OutsideServices/SMSPanel.cs. --%>
<%@ WebService Language="C#" Class="OutsideServices.SMSPanel" %>
