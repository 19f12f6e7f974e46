using System;

namespace LanriZo
{
    /// <summary>
    /// Códigos compartidos por los formularios: a qué tipo de registro se refiere un
    /// identificador, en qué modo se abre un formulario y la conversión de puntos a milímetros
    /// que usa la impresión.
    /// </summary>
    class Constants
    {
        public const char EMPRESA = 'E';
        public const char CLIENTE = 'C';
        public const char PRESUPUESTO = 'P';
        public const char FACTURA = 'F';

        public const char MODO_CREACION = 'N';
        public const char MODO_EDICION = 'M';

        // Un punto tipográfico es 1/72 de pulgada, y una pulgada 25,4 mm
        public const double CONVERT_PT_MM = 25.4 / 72;
    }
}
