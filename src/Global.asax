<%@ Application Inherits="my_project.MvcApplication" %>
