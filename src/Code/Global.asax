<%@ Application Inherits="Lesson7.Global" %>
