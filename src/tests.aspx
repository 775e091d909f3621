<%@ Page Language="C#" AutoEventWireup="true" Inherits="tests" %>
