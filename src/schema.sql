-- Esquema de lanrizo.db; DatosManager lo ejecuta al crear el fichero.
-- Los tipos declarados deciden qué tipo .NET devuelve el proveedor: SINGLE da float,
-- INTEGER da long, BOOLEAN da bool y DATETIME da DateTime.

CREATE TABLE PROVINCIAS (id_provincia INTEGER PRIMARY KEY, provincia TEXT);
CREATE TABLE PAISES (id_pais INTEGER PRIMARY KEY, pais TEXT);

-- frmEmpresa.loadForm lee "select *" por posición: el orden de las columnas importa
CREATE TABLE EMPRESAS (
    id_empresa INTEGER PRIMARY KEY,
    nombre TEXT, cif TEXT, direccion TEXT, poblacion TEXT,
    id_provincia INTEGER, id_pais INTEGER, cp INTEGER,
    telefono TEXT, movil TEXT, fax TEXT, email TEXT, web TEXT,
    descuento SINGLE, desc_descuento TEXT, impuesto SINGLE, desc_impuesto TEXT,
    num_presupuesto INTEGER, num_factura INTEGER,
    notas_presupuestos TEXT, notas_facturas TEXT, observaciones TEXT,
    borrado BOOLEAN, logo TEXT);

CREATE TABLE CLIENTES (
    id_cliente INTEGER PRIMARY KEY,
    nombre TEXT, cif TEXT, direccion TEXT, poblacion TEXT,
    id_provincia INTEGER, id_pais INTEGER, cp INTEGER,
    telefono TEXT, movil TEXT, fax TEXT, email TEXT, web TEXT,
    observaciones TEXT, borrado BOOLEAN);

CREATE TABLE PRODUCTOS (id_producto TEXT PRIMARY KEY, descripcion TEXT, precio SINGLE);
CREATE TABLE TIPO_UNIDAD (id_unidad INTEGER PRIMARY KEY, descripcion TEXT);
CREATE TABLE PAGOS (id_pago INTEGER PRIMARY KEY, descripcion TEXT);

CREATE TABLE PRESUPUESTOS (
    id_presupuesto INTEGER, id_empresa INTEGER, id_cliente INTEGER,
    fecha DATETIME, aceptado BOOLEAN,
    PRIMARY KEY (id_presupuesto, id_empresa));

CREATE TABLE FACTURAS (
    id_factura INTEGER, id_empresa INTEGER, id_cliente INTEGER,
    id_pago INTEGER, plazo INTEGER,
    descuento SINGLE, desc_descuento TEXT, impuesto SINGLE, desc_impuesto TEXT,
    fecha DATETIME, pagado BOOLEAN,
    PRIMARY KEY (id_factura, id_empresa));

CREATE TABLE ENTRADAS_PRESUPUESTO (
    id_presupuesto INTEGER, id_empresa INTEGER, id_entrada INTEGER,
    unidades SINGLE, id_unidad INTEGER, concepto TEXT, precio SINGLE, total SINGLE,
    PRIMARY KEY (id_presupuesto, id_empresa, id_entrada));

CREATE TABLE ENTRADAS_FACTURA (
    id_factura INTEGER, id_empresa INTEGER, id_entrada INTEGER,
    unidades SINGLE, id_unidad INTEGER, concepto TEXT, precio SINGLE, total SINGLE,
    PRIMARY KEY (id_factura, id_empresa, id_entrada));

-- Unidad y forma de pago 0, sin descripción: las usan las líneas "[ Factura nº N ]" de
-- frmAddFactura y las facturas generadas desde un presupuesto
INSERT INTO TIPO_UNIDAD VALUES (0, '');
INSERT INTO PAGOS VALUES (0, '');

INSERT INTO PAISES VALUES (1, 'España');
INSERT INTO PAISES VALUES (2, 'Portugal');
INSERT INTO PAISES VALUES (3, 'Francia');
INSERT INTO PAISES VALUES (4, 'Andorra');
INSERT INTO PAISES VALUES (5, 'Italia');
INSERT INTO PAISES VALUES (6, 'Alemania');
INSERT INTO PAISES VALUES (7, 'Reino Unido');
INSERT INTO PAISES VALUES (8, 'Marruecos');

INSERT INTO PROVINCIAS VALUES (1, 'Álava');
INSERT INTO PROVINCIAS VALUES (2, 'Albacete');
INSERT INTO PROVINCIAS VALUES (3, 'Alicante');
INSERT INTO PROVINCIAS VALUES (4, 'Almería');
INSERT INTO PROVINCIAS VALUES (5, 'Ávila');
INSERT INTO PROVINCIAS VALUES (6, 'Badajoz');
INSERT INTO PROVINCIAS VALUES (7, 'Baleares');
INSERT INTO PROVINCIAS VALUES (8, 'Barcelona');
INSERT INTO PROVINCIAS VALUES (9, 'Burgos');
INSERT INTO PROVINCIAS VALUES (10, 'Cáceres');
INSERT INTO PROVINCIAS VALUES (11, 'Cádiz');
INSERT INTO PROVINCIAS VALUES (12, 'Castellón');
INSERT INTO PROVINCIAS VALUES (13, 'Ciudad Real');
INSERT INTO PROVINCIAS VALUES (14, 'Córdoba');
INSERT INTO PROVINCIAS VALUES (15, 'La Coruña');
INSERT INTO PROVINCIAS VALUES (16, 'Cuenca');
INSERT INTO PROVINCIAS VALUES (17, 'Gerona');
INSERT INTO PROVINCIAS VALUES (18, 'Granada');
INSERT INTO PROVINCIAS VALUES (19, 'Guadalajara');
INSERT INTO PROVINCIAS VALUES (20, 'Guipúzcoa');
INSERT INTO PROVINCIAS VALUES (21, 'Huelva');
INSERT INTO PROVINCIAS VALUES (22, 'Huesca');
INSERT INTO PROVINCIAS VALUES (23, 'Jaén');
INSERT INTO PROVINCIAS VALUES (24, 'León');
INSERT INTO PROVINCIAS VALUES (25, 'Lérida');
INSERT INTO PROVINCIAS VALUES (26, 'La Rioja');
INSERT INTO PROVINCIAS VALUES (27, 'Lugo');
INSERT INTO PROVINCIAS VALUES (28, 'Madrid');
INSERT INTO PROVINCIAS VALUES (29, 'Málaga');
INSERT INTO PROVINCIAS VALUES (30, 'Murcia');
INSERT INTO PROVINCIAS VALUES (31, 'Navarra');
INSERT INTO PROVINCIAS VALUES (32, 'Orense');
INSERT INTO PROVINCIAS VALUES (33, 'Asturias');
INSERT INTO PROVINCIAS VALUES (34, 'Palencia');
INSERT INTO PROVINCIAS VALUES (35, 'Las Palmas');
INSERT INTO PROVINCIAS VALUES (36, 'Pontevedra');
INSERT INTO PROVINCIAS VALUES (37, 'Salamanca');
INSERT INTO PROVINCIAS VALUES (38, 'Santa Cruz de Tenerife');
INSERT INTO PROVINCIAS VALUES (39, 'Cantabria');
INSERT INTO PROVINCIAS VALUES (40, 'Segovia');
INSERT INTO PROVINCIAS VALUES (41, 'Sevilla');
INSERT INTO PROVINCIAS VALUES (42, 'Soria');
INSERT INTO PROVINCIAS VALUES (43, 'Tarragona');
INSERT INTO PROVINCIAS VALUES (44, 'Teruel');
INSERT INTO PROVINCIAS VALUES (45, 'Toledo');
INSERT INTO PROVINCIAS VALUES (46, 'Valencia');
INSERT INTO PROVINCIAS VALUES (47, 'Valladolid');
INSERT INTO PROVINCIAS VALUES (48, 'Vizcaya');
INSERT INTO PROVINCIAS VALUES (49, 'Zamora');
INSERT INTO PROVINCIAS VALUES (50, 'Zaragoza');
INSERT INTO PROVINCIAS VALUES (51, 'Ceuta');
INSERT INTO PROVINCIAS VALUES (52, 'Melilla');
