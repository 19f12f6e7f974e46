/*
 * Plain holder for one entry row's columns, with every field kept as a string, numbers included.
 */
using System;

namespace LanriZo
{
    class Concepto
    {
        public String id;
        public String id_empresa;
        public string id_entrada;
        public string unidades;
        public string id_unidad;
        public String concepto;
        public string precio;
        public string total;
    }
}
