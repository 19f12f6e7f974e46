using System;

namespace LanriZo
{
    /// <summary>
    /// One printable line of a quote or invoice, with every field already formatted as text.
    /// </summary>
    class Detalle
    {
        public String Cantidad;
        public String Unidad;
        public String Concepto;
        public String Precio;
        public String Total;
    }
}
