<%@ WebHandler Language="C#" CodeBehind="WebSocketListener.cs" Class="valreVio.WebSocketListener" %>
