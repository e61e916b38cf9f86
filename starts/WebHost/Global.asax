<%@ Application Language="C#" Inherits="Welrevio.WebHost.Global" %>
