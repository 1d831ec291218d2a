-- Base de datos IxtaTia: tablas y procedimientos que usan el sitio (IxtaTia) y el servicio web
-- (WebIxtaTia). T-SQL plano, lotes separados por GO.

-- Cotizaciones
CREATE TABLE Monedas (idMoneda int IDENTITY(1,1) PRIMARY KEY, varMoneda nvarchar(50) NOT NULL, bitActiva bit NOT NULL DEFAULT 1);
CREATE TABLE Bancos (idBanco int IDENTITY(1,1) PRIMARY KEY, varBanco nvarchar(100) NOT NULL, varSucursal nvarchar(100) NULL, bitActivo bit NOT NULL DEFAULT 1);
CREATE TABLE Cotizaciones (idCotizacion int IDENTITY(1,1) PRIMARY KEY, intBanco int NOT NULL, intMoneda int NOT NULL,
    monCompra decimal(18,4) NOT NULL, monVenta decimal(18,4) NOT NULL, Fecha datetime NOT NULL);
CREATE TABLE Promedios (Moneda int NOT NULL, Fecha datetime NOT NULL, PromedioRFCompra decimal(18,4) NOT NULL, PromedioRFVenta decimal(18,4) NOT NULL);

-- Mercados
CREATE TABLE Indice (intIndice int PRIMARY KEY, varDescripcion nvarchar(100) NOT NULL, intRubro int NOT NULL);
CREATE TABLE RosFin (idRosFin int IDENTITY(1,1) PRIMARY KEY, Indice int NOT NULL, Fecha datetime NOT NULL, FideiComiso nvarchar(100),
    Serie nvarchar(50), Empresa nvarchar(100), Sector nvarchar(50), FechaColocacion datetime, ValorNegociable nvarchar(50),
    Moneda nvarchar(10), MontoEmitido decimal(18,2), TasaCorte decimal(9,4), SobreOferta decimal(9,4), Calificacion nvarchar(20),
    Duracion decimal(9,2), PorcentajeSubOrdinacion decimal(9,4));
CREATE TABLE Tasas (idTasa int IDENTITY(1,1) PRIMARY KEY, Indice int NOT NULL, Fecha datetime NOT NULL, UltimoCierre decimal(18,3),
    AnteriorCierre decimal(18,3), Variacion decimal(9,4));
CREATE TABLE Estadisticas (idEstadistica int IDENTITY(1,1) PRIMARY KEY, Fecha datetime NOT NULL, Especie nvarchar(50) NOT NULL,
    Cierre decimal(18,2), Variacion decimal(9,2), Volumen decimal(18,0));

-- Artículos, noticias y contenidos del servicio web
CREATE TABLE Articulos (idArticulo int IDENTITY(1,1) PRIMARY KEY, Titulo nvarchar(200) NOT NULL, Resumen nvarchar(1000),
    Autor nvarchar(100), Institucion nvarchar(100), Seccion nvarchar(50), PalabrasClaves nvarchar(500), Fecha datetime NOT NULL,
    HTML nvarchar(max), Lecturas int NOT NULL DEFAULT 0, Valoracion int NOT NULL DEFAULT 0, Publicado bit NOT NULL DEFAULT 1);
CREATE TABLE Comentarios (idComentario int IDENTITY(1,1) PRIMARY KEY, idArticulo int NOT NULL, Usuario nvarchar(256),
    Comentario nvarchar(2000) NOT NULL, Fecha datetime NOT NULL DEFAULT GETDATE());
CREATE TABLE Noticias (Id int IDENTITY(1,1) PRIMARY KEY, Titulo nvarchar(200) NOT NULL, Resumen nvarchar(1000), Fecha datetime NOT NULL,
    HTML nvarchar(max), face nvarchar(500), twitter nvarchar(500));
CREATE TABLE Paginas (idPagina int IDENTITY(1,1) PRIMARY KEY, Titulo nvarchar(200) NOT NULL, URL nvarchar(300) NOT NULL, HTML nvarchar(max));
CREATE TABLE ObjetosPaginas (idObjeto int IDENTITY(1,1) PRIMARY KEY, idPagina int NOT NULL, Tipo nvarchar(50), Contenido nvarchar(max));
CREATE TABLE Imagenes (idImagen int IDENTITY(1,1) PRIMARY KEY, Nombre nvarchar(200) NOT NULL, URL nvarchar(300) NOT NULL, Descripcion nvarchar(500));
CREATE TABLE Temas (idTema int IDENTITY(1,1) PRIMARY KEY, Tema nvarchar(100) NOT NULL);
CREATE TABLE Subtemas (idSubtema int IDENTITY(1,1) PRIMARY KEY, idTema int NOT NULL, Subtema nvarchar(100) NOT NULL, URL nvarchar(300));

-- Encuesta
CREATE TABLE Encuestas (idEncuesta int IDENTITY(1,1) PRIMARY KEY, Titulo nvarchar(200) NOT NULL, Opcion1 nvarchar(100), Opcion2 nvarchar(100),
    Opcion3 nvarchar(100), Opcion1Vot int NOT NULL DEFAULT 0, Opcion2Vot int NOT NULL DEFAULT 0, Opcion3Vot int NOT NULL DEFAULT 0,
    Activa bit NOT NULL DEFAULT 1);

-- Personas: usuarios del sitio, newsletter, inscripciones a cursos, eventos y jornadas
CREATE TABLE Personas (Id int IDENTITY(1,1) PRIMARY KEY, Apodo nvarchar(256), Nombre nvarchar(100), Apellido nvarchar(100),
    mail nvarchar(256) NOT NULL, Telefono nvarchar(50), Profesion nvarchar(100), TipoIngreso int, password nvarchar(128), news char(1),
    Ciudad nvarchar(100), Detalle nvarchar(100), Otros nvarchar(200), FechaAlta datetime NOT NULL DEFAULT GETDATE());
CREATE TABLE PersonasJornadas (Id int IDENTITY(1,1) PRIMARY KEY, NombreApellido nvarchar(200), Email nvarchar(256) NOT NULL,
    Profesion nvarchar(100), ProfesionDescripcion nvarchar(200), Extra nvarchar(200), Invitado nvarchar(200), Publicidad nvarchar(200),
    Comentarios nvarchar(2000), Telefono nvarchar(50), Evento nvarchar(50) NOT NULL, MedioPago nvarchar(50), EstadoPago nvarchar(50),
    FechaAlta datetime NOT NULL DEFAULT GETDATE());
CREATE TABLE PersonasJornadasCGR (Id int IDENTITY(1,1) PRIMARY KEY, Apellido nvarchar(100), Nombre nvarchar(100), Email nvarchar(256) NOT NULL,
    EntrevistaSGR bit, Empresa nvarchar(200), Cargo nvarchar(100), TipoSocietario nvarchar(100), Telefono nvarchar(50), PaginaWeb nvarchar(200),
    RubroActividad nvarchar(200), FacturacionPromedioAnual float, BienesCapital bit, CapitalTrabajo bit, Ampliaciones bit, Otros bit,
    OtrosDescripcion nvarchar(200), PlazoFinanciamiento int, MontoReq200000 bit, MontoReq499999 bit, MontoReq999999 bit,
    MontoReq1000000 bit, Observaciones nvarchar(2000), Lugar nvarchar(100), FechaAlta datetime NOT NULL DEFAULT GETDATE());
CREATE TABLE Cursos (idCurso int PRIMARY KEY, Descripcion nvarchar(200), Capacidad int NOT NULL, EntradasVendidas int NOT NULL DEFAULT 0,
    EntradasReservadas int NOT NULL DEFAULT 0);
CREATE TABLE Trabajos (id int PRIMARY KEY, Descripcion nvarchar(100) NOT NULL);
CREATE TABLE TrabajoDetalle (id int PRIMARY KEY, trabajo int NOT NULL, Detalle nvarchar(100) NOT NULL);

-- Filas que el código nombra por su id
INSERT INTO Trabajos (id, Descripcion) VALUES (1, N'Profesional independiente');
INSERT INTO Trabajos (id, Descripcion) VALUES (2, N'Empresa');
INSERT INTO Trabajos (id, Descripcion) VALUES (3, N'Estudiante o docente');
INSERT INTO Trabajos (id, Descripcion) VALUES (4, N'Otra actividad');
INSERT INTO TrabajoDetalle (id, trabajo, Detalle) VALUES (1, 1, N'Contador');
INSERT INTO TrabajoDetalle (id, trabajo, Detalle) VALUES (2, 1, N'Abogado');
INSERT INTO TrabajoDetalle (id, trabajo, Detalle) VALUES (3, 1, N'Economista');
INSERT INTO TrabajoDetalle (id, trabajo, Detalle) VALUES (4, 1, N'Otros');
INSERT INTO TrabajoDetalle (id, trabajo, Detalle) VALUES (10, 2, N'Banco');
INSERT INTO TrabajoDetalle (id, trabajo, Detalle) VALUES (11, 2, N'Agente de bolsa');
INSERT INTO TrabajoDetalle (id, trabajo, Detalle) VALUES (12, 2, N'Otra empresa');
INSERT INTO TrabajoDetalle (id, trabajo, Detalle) VALUES (18, 3, N'Otra universidad');
INSERT INTO TrabajoDetalle (id, trabajo, Detalle) VALUES (19, 3, N'Universidad Nacional de Rosario');
INSERT INTO TrabajoDetalle (id, trabajo, Detalle) VALUES (30, 4, N'Otra actividad');
INSERT INTO Cursos (idCurso, Descripcion, Capacidad, EntradasVendidas, EntradasReservadas) VALUES (1, N'Curso', 50, 0, 0);
INSERT INTO Encuestas (Titulo, Opcion1, Opcion2, Opcion3) VALUES (N'¿Cómo ve la economía este año?', N'Mejor', N'Igual', N'Peor');
GO

CREATE PROCEDURE spGetBancosActivas
AS
    SELECT idBanco, varBanco FROM Bancos WHERE bitActivo = 1 ORDER BY varBanco;
GO
CREATE PROCEDURE sp_ADM_GetBanco @idBanco int
AS
    SELECT idBanco, varBanco, varSucursal FROM Bancos WHERE idBanco = @idBanco;
GO
CREATE PROCEDURE sp_ADM_GetMoneda @idMoneda int
AS
    SELECT idMoneda, varMoneda FROM Monedas WHERE idMoneda = @idMoneda;
GO
CREATE PROCEDURE spGetMonedasActivas
AS
    SELECT idMoneda, varMoneda FROM Monedas WHERE bitActiva = 1 ORDER BY idMoneda;
GO
-- Cotizaciones del último día cargado
CREATE PROCEDURE sp_ADM_COTIZACIONES
AS
    SELECT M.varMoneda, B.varBanco, C.monCompra, C.monVenta, C.Fecha
    FROM Cotizaciones C INNER JOIN Bancos B ON B.idBanco = C.intBanco INNER JOIN Monedas M ON M.idMoneda = C.intMoneda
    WHERE CONVERT(varchar(8), C.Fecha, 112) = (SELECT CONVERT(varchar(8), MAX(Fecha), 112) FROM Cotizaciones)
    ORDER BY M.varMoneda, B.varBanco;
GO
CREATE PROCEDURE sp_ADM_COTIZACIONESMONEDA @intMoneda int
AS
    SELECT B.varBanco, C.monCompra, C.monVenta, C.Fecha
    FROM Cotizaciones C INNER JOIN Bancos B ON B.idBanco = C.intBanco
    WHERE C.intMoneda = @intMoneda
      AND CONVERT(varchar(8), C.Fecha, 112) = (SELECT CONVERT(varchar(8), MAX(Fecha), 112) FROM Cotizaciones WHERE intMoneda = @intMoneda)
    ORDER BY B.varBanco;
GO
-- Cotizaciones de una moneda en un período, agrupadas por banco, con los dos promedios al final
CREATE PROCEDURE sp_ADM_COTIZACIONESMONEDAFecha @intMoneda int, @datFechaDesde datetime, @datFechaHasta datetime
AS
    SELECT varBanco, varSucursal, monCompra, monVenta, Fecha FROM (
        SELECT 1 AS Orden, B.varBanco, B.varSucursal, C.monCompra, C.monVenta, C.Fecha
        FROM Cotizaciones C INNER JOIN Bancos B ON B.idBanco = C.intBanco
        WHERE C.intMoneda = @intMoneda AND C.Fecha BETWEEN @datFechaDesde AND @datFechaHasta
        UNION ALL
        SELECT 2, 'PROMEDIO SIMPLE', '', AVG(monCompra), AVG(monVenta), MAX(Fecha)
        FROM Cotizaciones WHERE intMoneda = @intMoneda AND Fecha BETWEEN @datFechaDesde AND @datFechaHasta GROUP BY intMoneda
        UNION ALL
        SELECT 3, 'PROMEDIO  RF', '', PromedioRFCompra, PromedioRFVenta, Fecha
        FROM Promedios WHERE Moneda = @intMoneda AND Fecha BETWEEN @datFechaDesde AND @datFechaHasta
    ) Filas
    ORDER BY Orden, varBanco, Fecha;
GO
CREATE PROCEDURE spGetComparacion @moneda int, @Banco1 nvarchar(100), @Banco2 nvarchar(100), @Desde datetime, @Hasta datetime
AS
    SELECT CONVERT(varchar(10), C1.Fecha, 103) AS Fecha, C1.monCompra AS Banco1Compra, C1.monVenta AS Banco1Venta,
           C2.monCompra AS Banco2Compra, C2.monVenta AS Banco2Venta
    FROM Cotizaciones C1
    INNER JOIN Bancos B1 ON B1.idBanco = C1.intBanco
    INNER JOIN Cotizaciones C2 ON C2.intMoneda = C1.intMoneda AND CONVERT(varchar(8), C2.Fecha, 112) = CONVERT(varchar(8), C1.Fecha, 112)
    INNER JOIN Bancos B2 ON B2.idBanco = C2.intBanco
    WHERE C1.intMoneda = @moneda AND B1.varBanco = @Banco1 AND B2.varBanco = @Banco2 AND C1.Fecha BETWEEN @Desde AND @Hasta
    ORDER BY C1.Fecha;
GO
CREATE PROCEDURE spGetHistorico @moneda int, @Banco1 nvarchar(100), @Desde datetime, @Hasta datetime
AS
    SELECT CONVERT(varchar(10), C.Fecha, 103) AS Fecha, C.monCompra AS Banco1Compra, C.monVenta AS Banco1Venta
    FROM Cotizaciones C INNER JOIN Bancos B ON B.idBanco = C.intBanco
    WHERE C.intMoneda = @moneda AND B.varBanco = @Banco1 AND C.Fecha BETWEEN @Desde AND @Hasta
    ORDER BY C.Fecha;
GO

-- La sección llega fija desde las páginas de artículos; no filtra.
CREATE PROCEDURE sp_MasLeidas @Seccion nvarchar(50) = NULL
AS
    SELECT TOP 5 idArticulo, Titulo, Resumen, Fecha, Lecturas FROM Articulos WHERE Publicado = 1 ORDER BY Lecturas DESC, Fecha DESC;
GO
CREATE PROCEDURE sp_Sugeridas @Seccion nvarchar(50) = NULL
AS
    SELECT TOP 5 idArticulo, Titulo, Resumen, Fecha, Valoracion FROM Articulos WHERE Publicado = 1 ORDER BY Valoracion DESC, Fecha DESC;
GO
-- Un criterio nulo no filtra; las fechas llegan como yyyyMMdd.
CREATE PROCEDURE spBusqueda @PalabrasClaves nvarchar(200) = NULL, @Titulo nvarchar(200) = NULL, @Seccion nvarchar(50) = NULL,
    @Desde datetime = NULL, @Hasta datetime = NULL, @Autor nvarchar(100) = NULL, @Institucion nvarchar(100) = NULL, @Orden nvarchar(20) = NULL
AS
    SELECT idArticulo, Titulo, Resumen, Autor, Institucion, Seccion, Fecha FROM Articulos
    WHERE Publicado = 1
      AND (@PalabrasClaves IS NULL OR PalabrasClaves LIKE '%' + @PalabrasClaves + '%' OR Titulo LIKE '%' + @PalabrasClaves + '%')
      AND (@Titulo IS NULL OR Titulo LIKE '%' + @Titulo + '%')
      AND (@Seccion IS NULL OR Seccion = @Seccion)
      AND (@Desde IS NULL OR CONVERT(varchar(8), Fecha, 112) >= CONVERT(varchar(8), @Desde, 112))
      AND (@Hasta IS NULL OR CONVERT(varchar(8), Fecha, 112) <= CONVERT(varchar(8), @Hasta, 112))
      AND (@Autor IS NULL OR Autor LIKE '%' + @Autor + '%')
      AND (@Institucion IS NULL OR Institucion LIKE '%' + @Institucion + '%')
    ORDER BY CASE @Orden WHEN 'Leidos' THEN Lecturas WHEN 'Valorados' THEN Valoracion ELSE 0 END DESC, Fecha DESC;
GO
CREATE PROCEDURE sp_GetNoticias
AS
    SELECT Id, Titulo, Resumen, Fecha FROM Noticias ORDER BY Fecha DESC, Id DESC;
GO
CREATE PROCEDURE sp_GetEstadisticas
AS
    SELECT Fecha, Especie, Cierre, Variacion, Volumen FROM Estadisticas ORDER BY Fecha DESC, Especie;
GO
CREATE PROCEDURE sp_GetComentarioArticulo @idArticulo int
AS
    SELECT Usuario, Comentario, Fecha FROM Comentarios WHERE idArticulo = @idArticulo ORDER BY idComentario;
GO
CREATE PROCEDURE sp_NewComentario @idArticulo int, @Comentario nvarchar(2000), @Usuario nvarchar(256)
AS
    INSERT INTO Comentarios (idArticulo, Comentario, Usuario) VALUES (@idArticulo, @Comentario, @Usuario);
GO
CREATE PROCEDURE spGetArticulosPublicacion
AS
    SELECT idArticulo, Titulo, Resumen, Autor, Seccion, Fecha FROM Articulos WHERE Publicado = 1 ORDER BY Fecha DESC;
GO
CREATE PROCEDURE spGetArticulo @idArticulo int
AS
    SELECT idArticulo, Titulo, Resumen, Autor, Institucion, Seccion, Fecha, HTML FROM Articulos WHERE idArticulo = @idArticulo;
GO
CREATE PROCEDURE spGetArticulos
AS
    SELECT idArticulo, Titulo, Resumen, Autor, Seccion, Fecha, Publicado FROM Articulos ORDER BY Fecha DESC;
GO
CREATE PROCEDURE spGetNoticia @idNoticia int
AS
    SELECT Id, Titulo, Resumen, Fecha, HTML FROM Noticias WHERE Id = @idNoticia;
GO
CREATE PROCEDURE spGetPagina @idPagina int
AS
    SELECT idPagina, Titulo, URL, HTML FROM Paginas WHERE idPagina = @idPagina;
GO
CREATE PROCEDURE spGetImagen @idImagen int
AS
    SELECT idImagen, Nombre, URL, Descripcion FROM Imagenes WHERE idImagen = @idImagen;
GO
CREATE PROCEDURE spImagenesDatos
AS
    SELECT idImagen, Nombre, URL, Descripcion FROM Imagenes ORDER BY idImagen;
GO
CREATE PROCEDURE spGetObjetosPaginas @URL nvarchar(300)
AS
    SELECT O.idObjeto, O.Tipo, O.Contenido FROM ObjetosPaginas O INNER JOIN Paginas P ON P.idPagina = O.idPagina
    WHERE P.URL = @URL ORDER BY O.idObjeto;
GO
CREATE PROCEDURE sp_TemasSubtemas
AS
    SELECT T.idTema, T.Tema, S.idSubtema, S.Subtema, S.URL FROM Temas T LEFT JOIN Subtemas S ON S.idTema = T.idTema
    ORDER BY T.idTema, S.idSubtema;
GO
CREATE PROCEDURE sp_GetSubtemas @Seccion nvarchar(100)
AS
    SELECT S.idSubtema, S.Subtema, S.URL FROM Subtemas S INNER JOIN Temas T ON T.idTema = S.idTema
    WHERE T.Tema = @Seccion ORDER BY S.idSubtema;
GO

CREATE PROCEDURE sp_ObtenerResultadoEncuesta
AS
    SELECT TOP 1 Titulo, Opcion1, Opcion2, Opcion3,
        CASE WHEN Opcion1Vot + Opcion2Vot + Opcion3Vot = 0 THEN 0 ELSE ROUND(Opcion1Vot * 100.0 / (Opcion1Vot + Opcion2Vot + Opcion3Vot), 2) END AS Porcentaje1,
        CASE WHEN Opcion1Vot + Opcion2Vot + Opcion3Vot = 0 THEN 0 ELSE ROUND(Opcion2Vot * 100.0 / (Opcion1Vot + Opcion2Vot + Opcion3Vot), 2) END AS Porcentaje2,
        CASE WHEN Opcion1Vot + Opcion2Vot + Opcion3Vot = 0 THEN 0 ELSE ROUND(Opcion3Vot * 100.0 / (Opcion1Vot + Opcion2Vot + Opcion3Vot), 2) END AS Porcentaje3,
        Opcion1Vot + Opcion2Vot + Opcion3Vot AS Total
    FROM Encuestas WHERE Activa = 1 ORDER BY idEncuesta DESC;
GO
CREATE PROCEDURE sp_CargarVoto @Opcion1Vot int, @Opcion2Vot int, @Opcion3Vot int
AS
    UPDATE Encuestas SET Opcion1Vot = Opcion1Vot + @Opcion1Vot, Opcion2Vot = Opcion2Vot + @Opcion2Vot, Opcion3Vot = Opcion3Vot + @Opcion3Vot
    WHERE idEncuesta = (SELECT MAX(idEncuesta) FROM Encuestas WHERE Activa = 1);
GO

-- Devuelven -1 cuando la casilla ya figura registrada; si no, el id nuevo.
CREATE PROCEDURE sp_ADM_NewPersonasRegistrese @Apodo nvarchar(256), @Nombre nvarchar(100), @Apellido nvarchar(100), @mail nvarchar(256),
    @Telefono nvarchar(50), @Profesion nvarchar(100), @TipoIngreso int, @password nvarchar(128), @news char(1), @Ciudad nvarchar(100),
    @Detalle nvarchar(100), @Otros nvarchar(200)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM Personas WHERE mail = @mail)
        SELECT -1;
    ELSE
    BEGIN
        INSERT INTO Personas (Apodo, Nombre, Apellido, mail, Telefono, Profesion, TipoIngreso, password, news, Ciudad, Detalle, Otros)
        VALUES (@Apodo, @Nombre, @Apellido, @mail, @Telefono, @Profesion, @TipoIngreso, @password, @news, @Ciudad, @Detalle, @Otros);
        SELECT SCOPE_IDENTITY();
    END
END
GO
CREATE PROCEDURE sp_ADM_NewPersonasJornadas @NombreApellido nvarchar(200), @Email nvarchar(256), @Profesion nvarchar(100),
    @ProfesionDescripcion nvarchar(200), @Extra nvarchar(200), @Invitado nvarchar(200), @Publicidad nvarchar(200), @Comentarios nvarchar(2000),
    @Telefono nvarchar(50), @Evento nvarchar(50), @MedioPago nvarchar(50), @EstadoPago nvarchar(50)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM PersonasJornadas WHERE Email = @Email AND Evento = @Evento)
        SELECT -1;
    ELSE
    BEGIN
        INSERT INTO PersonasJornadas (NombreApellido, Email, Profesion, ProfesionDescripcion, Extra, Invitado, Publicidad, Comentarios,
            Telefono, Evento, MedioPago, EstadoPago)
        VALUES (@NombreApellido, @Email, @Profesion, @ProfesionDescripcion, @Extra, @Invitado, @Publicidad, @Comentarios,
            @Telefono, @Evento, @MedioPago, @EstadoPago);
        SELECT SCOPE_IDENTITY();
    END
END
GO
CREATE PROCEDURE sp_ADM_NewPersonasJornadasCGR @Apellido nvarchar(100), @Nombre nvarchar(100), @Email nvarchar(256), @EntrevistaSGR bit,
    @Empresa nvarchar(200), @Cargo nvarchar(100), @TipoSocietario nvarchar(100), @Telefono nvarchar(50), @PaginaWeb nvarchar(200),
    @RubroActividad nvarchar(200), @FacturacionPromedioAnual float, @BienesCapital bit, @CapitalTrabajo bit, @Ampliaciones bit, @Otros bit,
    @OtrosDescripcion nvarchar(200), @PlazoFinanciamiento int, @MontoReq200000 bit, @MontoReq499999 bit, @MontoReq999999 bit,
    @MontoReq1000000 bit, @Observaciones nvarchar(2000), @Lugar nvarchar(100)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM PersonasJornadasCGR WHERE Email = @Email AND Lugar = @Lugar)
        SELECT -1;
    ELSE
    BEGIN
        INSERT INTO PersonasJornadasCGR (Apellido, Nombre, Email, EntrevistaSGR, Empresa, Cargo, TipoSocietario, Telefono, PaginaWeb,
            RubroActividad, FacturacionPromedioAnual, BienesCapital, CapitalTrabajo, Ampliaciones, Otros, OtrosDescripcion,
            PlazoFinanciamiento, MontoReq200000, MontoReq499999, MontoReq999999, MontoReq1000000, Observaciones, Lugar)
        VALUES (@Apellido, @Nombre, @Email, @EntrevistaSGR, @Empresa, @Cargo, @TipoSocietario, @Telefono, @PaginaWeb,
            @RubroActividad, @FacturacionPromedioAnual, @BienesCapital, @CapitalTrabajo, @Ampliaciones, @Otros, @OtrosDescripcion,
            @PlazoFinanciamiento, @MontoReq200000, @MontoReq499999, @MontoReq999999, @MontoReq1000000, @Observaciones, @Lugar);
        SELECT SCOPE_IDENTITY();
    END
END
GO
CREATE PROCEDURE sp_Login @user nvarchar(256), @pwd nvarchar(128)
AS
    SELECT Id, Nombre, Apellido FROM Personas WHERE Apodo = @user AND password = @pwd;
GO

-- Membresía de ASP.NET: lo que llama el SqlMembershipProvider de Mono para registrarse, ingresar, cambiar y
-- recuperar la contraseña (una tabla por aplicación y usuario).
CREATE TABLE aspnet_SchemaVersions (Feature nvarchar(128) NOT NULL, CompatibleSchemaVersion nvarchar(128) NOT NULL);
CREATE TABLE aspnet_Membership (UserId uniqueidentifier PRIMARY KEY, ApplicationName nvarchar(256) NOT NULL, UserName nvarchar(256) NOT NULL,
    LoweredUserName nvarchar(256) NOT NULL, Email nvarchar(256), Password nvarchar(128) NOT NULL, PasswordFormat int NOT NULL,
    PasswordSalt nvarchar(128) NOT NULL, PasswordQuestion nvarchar(256), PasswordAnswer nvarchar(128), IsApproved bit NOT NULL,
    IsLockedOut bit NOT NULL DEFAULT 0, CreateDate datetime NOT NULL, LastLoginDate datetime NOT NULL, LastActivityDate datetime NOT NULL,
    LastPasswordChangedDate datetime NOT NULL, LastLockoutDate datetime NOT NULL, FailedPasswordAttemptCount int NOT NULL DEFAULT 0,
    FailedPasswordAnswerAttemptCount int NOT NULL DEFAULT 0, Comment nvarchar(max));
INSERT INTO aspnet_SchemaVersions (Feature, CompatibleSchemaVersion) VALUES (N'membership', N'1');
GO
CREATE PROCEDURE aspnet_CheckSchemaVersion @Feature nvarchar(128), @CompatibleSchemaVersion nvarchar(128)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM aspnet_SchemaVersions WHERE Feature = LOWER(@Feature) AND CompatibleSchemaVersion = @CompatibleSchemaVersion)
        RETURN 0;
    RETURN 1;
END
GO
-- Devuelve 6 si el usuario ya existe y 7 si el correo se repite y debe ser único.
CREATE PROCEDURE aspnet_Membership_CreateUser @ApplicationName nvarchar(256), @UserName nvarchar(256), @Password nvarchar(128),
    @PasswordSalt nvarchar(128), @Email nvarchar(256) = NULL, @PasswordQuestion nvarchar(256) = NULL, @PasswordAnswer nvarchar(128) = NULL,
    @IsApproved bit, @CurrentTimeUtc datetime, @CreateDate datetime, @UniqueEmail int = 0, @PasswordFormat int = 0, @UserId uniqueidentifier OUTPUT
AS
BEGIN
    IF EXISTS (SELECT 1 FROM aspnet_Membership WHERE ApplicationName = @ApplicationName AND LoweredUserName = LOWER(@UserName))
        RETURN 6;
    IF @UniqueEmail = 1 AND EXISTS (SELECT 1 FROM aspnet_Membership WHERE ApplicationName = @ApplicationName AND LOWER(Email) = LOWER(@Email))
        RETURN 7;
    INSERT INTO aspnet_Membership (UserId, ApplicationName, UserName, LoweredUserName, Email, Password, PasswordFormat, PasswordSalt,
        PasswordQuestion, PasswordAnswer, IsApproved, CreateDate, LastLoginDate, LastActivityDate, LastPasswordChangedDate, LastLockoutDate)
    VALUES (@UserId, @ApplicationName, @UserName, LOWER(@UserName), @Email, @Password, @PasswordFormat, @PasswordSalt,
        @PasswordQuestion, @PasswordAnswer, @IsApproved, @CreateDate, @CreateDate, @CreateDate, @CreateDate, '17540101');
    RETURN 0;
END
GO
CREATE PROCEDURE aspnet_Membership_GetUserByName @ApplicationName nvarchar(256), @UserName nvarchar(256), @CurrentTimeUtc datetime,
    @UpdateLastActivity bit = 0
AS
BEGIN
    IF @UpdateLastActivity = 1
        UPDATE aspnet_Membership SET LastActivityDate = @CurrentTimeUtc
        WHERE ApplicationName = @ApplicationName AND LoweredUserName = LOWER(@UserName);
    SELECT Email, PasswordQuestion, Comment, IsApproved, CreateDate, LastLoginDate, LastActivityDate, LastPasswordChangedDate, UserId,
        IsLockedOut, LastLockoutDate
    FROM aspnet_Membership WHERE ApplicationName = @ApplicationName AND LoweredUserName = LOWER(@UserName);
END
GO
CREATE PROCEDURE aspnet_Membership_GetPasswordWithFormat @ApplicationName nvarchar(256), @UserName nvarchar(256),
    @UpdateLastLoginActivityDate bit, @CurrentTimeUtc datetime
AS
    SELECT Password, PasswordFormat, PasswordSalt, FailedPasswordAttemptCount, FailedPasswordAnswerAttemptCount, IsApproved, LastLoginDate,
        LastActivityDate
    FROM aspnet_Membership WHERE ApplicationName = @ApplicationName AND LoweredUserName = LOWER(@UserName);
GO
-- Tras una contraseña errada cuenta el intento y bloquea al llegar al máximo; tras una correcta pone la cuenta en cero.
CREATE PROCEDURE aspnet_Membership_UpdateUserInfo @ApplicationName nvarchar(256), @UserName nvarchar(256), @IsPasswordCorrect bit,
    @UpdateLastLoginActivityDate bit, @MaxInvalidPasswordAttempts int, @PasswordAttemptWindow int, @CurrentTimeUtc datetime,
    @LastLoginDate datetime, @LastActivityDate datetime
AS
BEGIN
    IF @IsPasswordCorrect = 1
        UPDATE aspnet_Membership SET FailedPasswordAttemptCount = 0,
            LastLoginDate = CASE WHEN @UpdateLastLoginActivityDate = 1 THEN @LastLoginDate ELSE LastLoginDate END,
            LastActivityDate = CASE WHEN @UpdateLastLoginActivityDate = 1 THEN @LastActivityDate ELSE LastActivityDate END
        WHERE ApplicationName = @ApplicationName AND LoweredUserName = LOWER(@UserName);
    ELSE
        UPDATE aspnet_Membership SET FailedPasswordAttemptCount = FailedPasswordAttemptCount + 1,
            IsLockedOut = CASE WHEN FailedPasswordAttemptCount + 1 >= @MaxInvalidPasswordAttempts THEN 1 ELSE IsLockedOut END,
            LastLockoutDate = CASE WHEN FailedPasswordAttemptCount + 1 >= @MaxInvalidPasswordAttempts THEN @CurrentTimeUtc ELSE LastLockoutDate END
        WHERE ApplicationName = @ApplicationName AND LoweredUserName = LOWER(@UserName);
    RETURN 0;
END
GO
CREATE PROCEDURE aspnet_Membership_SetPassword @ApplicationName nvarchar(256), @UserName nvarchar(256), @NewPassword nvarchar(128),
    @PasswordSalt nvarchar(128), @CurrentTimeUtc datetime, @PasswordFormat int = 0
AS
BEGIN
    UPDATE aspnet_Membership SET Password = @NewPassword, PasswordFormat = @PasswordFormat, PasswordSalt = @PasswordSalt,
        LastPasswordChangedDate = @CurrentTimeUtc
    WHERE ApplicationName = @ApplicationName AND LoweredUserName = LOWER(@UserName);
    RETURN 0;
END
GO
-- Devuelve 99 si la cuenta está bloqueada.
CREATE PROCEDURE aspnet_Membership_GetPassword @ApplicationName nvarchar(256), @UserName nvarchar(256), @MaxInvalidPasswordAttempts int,
    @PasswordAttemptWindow int, @CurrentTimeUtc datetime, @PasswordAnswer nvarchar(128) = NULL
AS
BEGIN
    IF EXISTS (SELECT 1 FROM aspnet_Membership WHERE ApplicationName = @ApplicationName AND LoweredUserName = LOWER(@UserName) AND IsLockedOut = 1)
        RETURN 99;
    SELECT Password, PasswordFormat FROM aspnet_Membership WHERE ApplicationName = @ApplicationName AND LoweredUserName = LOWER(@UserName);
    RETURN 0;
END
GO
