<%@ WebService Language="C#" Class="OutsideServices.SMSPanel" %>
