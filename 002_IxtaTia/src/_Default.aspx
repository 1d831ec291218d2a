<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxtaTia._Default" %>
<!DOCTYPE html>
<html>
<head><title>IxtaTia</title></head>
<body>
    <h1>IxtaTia</h1>
</body>
</html>
