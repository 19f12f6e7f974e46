using System;
using System.Collections;

namespace LanriZo
{
	/// <summary>
	/// Funciones auxiliares comunes a los formularios.
	/// </summary>
	static class Tools
	{
		/// <summary>
		/// TRUE si el texto no está vacío y sólo tiene dígitos (por ejemplo un código postal).
		/// </summary>
		public static bool isNumeric(string texto)
		{
			if (texto == null || texto.Length == 0)
				return false;
			foreach (char c in texto)
			{
				if (c < '0' || c > '9')
					return false;
			}
			return true;
		}

		/// <summary>
		/// Convierte el texto de un número, escrito con la coma decimal de la cultura española
		/// ("12,5"), en un literal numérico de SQL ("12.5").
		/// </summary>
		public static string convertDecimalValue(string valor)
		{
			return valor.Replace(',', '.');
		}

		/// <summary>
		/// Parte el texto en líneas de como mucho max_linea caracteres, cortando por el último
		/// espacio y en cada salto de línea.
		/// </summary>
		public static string[] getLineas(string texto, int max_linea)
		{
			string[] ret;
			int long_total = texto.Length;
			ArrayList l = new ArrayList();
			string linea = "";
			
			for(int i = 0; i < long_total; i ++)
			{
				if(texto.Substring(i, 1) == "\n")
				{
					l.Add(linea);
					linea = "";
				}
				else
				{
					linea += texto.Substring(i, 1);
					if(linea.Length == max_linea)
					{
						// Scans backwards for a space. If none is found before position 0, the
						// whole max_linea block is emitted as it stands, cutting a word.
						int j = max_linea - 1;
						while(true)
						{
							if(linea.Substring(j, 1) == " " || j <= 0)
								break;
							j += -1;
						}
						if(j == 0)
						{
							l.Add(linea);
							linea = "";
						}
						else
						{
							l.Add(linea.Substring(0, j));
							// The text from the space onward stays in linea, so the next line
							// starts with that space.
							linea = linea.Substring(j, max_linea - j);
						}
					}
				}
			}
			if(linea.Length > 0)
			{
				l.Add(linea);
			}
			
			if(l.Count > 0)
			{
				ret = new string[l.Count];
				int c = 0;
				foreach(string sLinea in l)
				{
					ret[c] = sLinea;
					c ++;
				}
			}
			else
			{
				// Empty input still returns one empty line, because printLineaDetalle always reads
				// detalle[0].
				ret = new string[1];
				ret[0] = "";
			}
			return ret;
		}
	}
}
