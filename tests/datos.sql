-- Filas de las pruebas: probar.sh las carga sobre una base nueva.
INSERT INTO Monedas (varMoneda) VALUES (N'Dólar');
INSERT INTO Monedas (varMoneda) VALUES (N'Euro');
INSERT INTO Bancos (varBanco, varSucursal) VALUES (N'Banco Nación', N'Casa Central');
INSERT INTO Bancos (varBanco, varSucursal) VALUES (N'Banco Galicia', N'Sucursal Rosario');
INSERT INTO Cotizaciones (intBanco, intMoneda, monCompra, monVenta, Fecha) VALUES (1, 1, 1000, 1050, '2024-03-05 10:00:00');
INSERT INTO Cotizaciones (intBanco, intMoneda, monCompra, monVenta, Fecha) VALUES (2, 1, 1010, 1060, '2024-03-05 11:00:00');
INSERT INTO Cotizaciones (intBanco, intMoneda, monCompra, monVenta, Fecha) VALUES (1, 1, 1005, 1055, '2024-03-06 10:00:00');
INSERT INTO Cotizaciones (intBanco, intMoneda, monCompra, monVenta, Fecha) VALUES (2, 1, 1015, 1065, '2024-03-06 11:00:00');
INSERT INTO Cotizaciones (intBanco, intMoneda, monCompra, monVenta, Fecha) VALUES (1, 2, 4.5, 4.75, '2024-03-06 10:00:00');
INSERT INTO Promedios (Moneda, Fecha, PromedioRFCompra, PromedioRFVenta) VALUES (1, '2024-03-05 12:00:00', 1003, 1053);
INSERT INTO Promedios (Moneda, Fecha, PromedioRFCompra, PromedioRFVenta) VALUES (1, '2024-03-06 12:00:00', 1234.5, 1240.25);
INSERT INTO Promedios (Moneda, Fecha, PromedioRFCompra, PromedioRFVenta) VALUES (2, '2024-03-06 12:00:00', 4.5, 4.75);

INSERT INTO Indice (intIndice, varDescripcion, intRubro) VALUES (1, N'Fideicomisos Financieros', 5);
INSERT INTO Indice (intIndice, varDescripcion, intRubro) VALUES (2, N'Badlar', 0);
INSERT INTO Indice (intIndice, varDescripcion, intRubro) VALUES (3, N'Acciones líderes', 3);
INSERT INTO RosFin (Indice, Fecha, FideiComiso, Serie, Empresa, Sector, FechaColocacion, ValorNegociable, Moneda, MontoEmitido, TasaCorte,
    SobreOferta, Calificacion, Duracion, PorcentajeSubOrdinacion)
VALUES (1, '2024-03-04 00:00:00', N'Fideicomiso Anterior', N'Serie I', N'Agro SA', N'Agro', '2024-02-01 00:00:00', N'VDF A', N'$', 1000000, 0.25, 1.1, N'A', 1, 0.1);
INSERT INTO RosFin (Indice, Fecha, FideiComiso, Serie, Empresa, Sector, FechaColocacion, ValorNegociable, Moneda, MontoEmitido, TasaCorte,
    SobreOferta, Calificacion, Duracion, PorcentajeSubOrdinacion)
VALUES (1, '2024-03-05 00:00:00', N'Fideicomiso Uno', N'Serie II', N'Créditos SA', N'Consumo', '2024-03-01 00:00:00', N'VDF B', N'$', 15000000, 0.3125, 1.5, N'AA', 1.25, 0.2);
INSERT INTO Tasas (Indice, Fecha, UltimoCierre, AnteriorCierre, Variacion) VALUES (2, '2024-03-04 00:00:00', 100.125, 99.5, 0.0063);
INSERT INTO Tasas (Indice, Fecha, UltimoCierre, AnteriorCierre, Variacion) VALUES (2, '2024-03-05 00:00:00', 101.25, 100.125, 0.0112);
INSERT INTO Indice (intIndice, varDescripcion, intRubro) VALUES (4, N'Plazo fijo', 9);
INSERT INTO Tasas (Indice, Fecha, UltimoCierre, AnteriorCierre, Variacion) VALUES (4, '2024-04-01 00:00:00', 90.5, 90, 0.0056);
INSERT INTO Estadisticas (Fecha, Especie, Cierre, Variacion, Volumen) VALUES ('2024-03-05 00:00:00', N'ACINDAR', 1234.5, 1.25, 150000);

INSERT INTO Articulos (Titulo, Resumen, Autor, Institucion, Seccion, PalabrasClaves, Fecha, HTML, Lecturas, Valoracion)
VALUES (N'Inflación de marzo', N'El índice de precios', N'Ana Gómez', N'UNR', N'INFORMES', N'inflacion precios', '2024-03-01 09:00:00', N'<p>Texto</p>', 10, 1);
INSERT INTO Articulos (Titulo, Resumen, Autor, Institucion, Seccion, PalabrasClaves, Fecha, HTML, Lecturas, Valoracion)
VALUES (N'Soja récord', N'La cosecha', N'Luis Paz', N'Bolsa de Comercio', N'NOTAS', N'soja campo', '2024-03-10 09:00:00', N'<p>Soja</p>', 30, 5);
INSERT INTO Articulos (Titulo, Resumen, Autor, Institucion, Seccion, PalabrasClaves, Fecha, HTML, Lecturas, Valoracion)
VALUES (N'Tasas en alza', N'Los plazos fijos', N'Ana Gómez', N'UNR', N'NOTICIAS', N'tasas inflacion', '2024-04-02 09:00:00', N'<p>Tasas</p>', 20, 9);
INSERT INTO Noticias (Titulo, Resumen, Fecha, HTML, face, twitter) VALUES (N'Primera noticia', N'Resumen uno', '2024-03-01 08:00:00', N'<p>Cuerpo uno</p>', N'', N'https://twitter.example/uno');
INSERT INTO Noticias (Titulo, Resumen, Fecha, HTML, face, twitter) VALUES (N'Noticia 2', N'Resumen', '2024-03-02 08:00:00', N'<p>2</p>', N'', N'');
INSERT INTO Noticias (Titulo, Resumen, Fecha, HTML, face, twitter) VALUES (N'Noticia 3', N'Resumen', '2024-03-03 08:00:00', N'<p>3</p>', N'', N'');
INSERT INTO Noticias (Titulo, Resumen, Fecha, HTML, face, twitter) VALUES (N'Noticia 4', N'Resumen', '2024-03-04 08:00:00', N'<p>4</p>', N'', N'');
INSERT INTO Noticias (Titulo, Resumen, Fecha, HTML, face, twitter) VALUES (N'Noticia 5', N'Resumen', '2024-03-05 08:00:00', N'<p>5</p>', N'', N'');
INSERT INTO Noticias (Titulo, Resumen, Fecha, HTML, face, twitter) VALUES (N'Noticia 6', N'Resumen', '2024-03-06 08:00:00', N'<p>6</p>', N'', N'');
INSERT INTO Noticias (Titulo, Resumen, Fecha, HTML, face, twitter) VALUES (N'Noticia 7', N'Resumen', '2024-03-07 08:00:00', N'<p>7</p>', N'', N'');
INSERT INTO Noticias (Titulo, Resumen, Fecha, HTML, face, twitter) VALUES (N'Noticia 8', N'Resumen', '2024-03-08 08:00:00', N'<p>8</p>', N'', N'');
INSERT INTO Noticias (Titulo, Resumen, Fecha, HTML, face, twitter) VALUES (N'Noticia 9', N'Resumen', '2024-03-09 08:00:00', N'<p>9</p>', N'', N'');
INSERT INTO Noticias (Titulo, Resumen, Fecha, HTML, face, twitter) VALUES (N'Noticia 10', N'Resumen', '2024-03-10 08:00:00', N'<p>10</p>', N'', N'');
INSERT INTO Noticias (Titulo, Resumen, Fecha, HTML, face, twitter) VALUES (N'Última noticia', N'Resumen once', '2024-03-11 08:00:00', N'<p>11</p>', N'', N'');
INSERT INTO Paginas (Titulo, URL, HTML) VALUES (N'Quiénes somos', N'/nosotros', N'<p>Somos</p>');
INSERT INTO ObjetosPaginas (idPagina, Tipo, Contenido) VALUES (1, N'Texto', N'Bienvenidos');
INSERT INTO Imagenes (Nombre, URL, Descripcion) VALUES (N'Logo', N'/img/logo.png', N'Logo del portal');
INSERT INTO Imagenes (Nombre, URL, Descripcion) VALUES (N'Banner', N'/img/banner.png', N'Banner');
INSERT INTO Temas (Tema) VALUES (N'Mercados');
INSERT INTO Subtemas (idTema, Subtema, URL) VALUES (1, N'Tasas', N'/Mercados/Tasas.aspx');
INSERT INTO Subtemas (idTema, Subtema, URL) VALUES (1, N'Fideicomisos', N'/Mercados/RosFid.aspx');
INSERT INTO Comentarios (idArticulo, Usuario, Comentario) VALUES (1, N'lector', N'Muy bueno <b>sí</b>');

INSERT INTO Personas (Apodo, Nombre, Apellido, mail, TipoIngreso, password, news) VALUES (N'jperez', N'Juan', N'Pérez', N'jperez@example.com', 2, N'clave1', 'T');
UPDATE Cursos SET Capacidad = 2, EntradasVendidas = 1, EntradasReservadas = 0 WHERE idCurso = 1;
