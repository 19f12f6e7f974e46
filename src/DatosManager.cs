using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace LanriZo
{
    /// <summary>
    /// Conexión con la base de datos lanrizo.db de la carpeta actual. Cada formulario abre un
    /// DatosManager, lo usa y lo libera con dispose. Si el fichero no existe todavía, se crea
    /// con el esquema que va dentro del programa (schema.sql).
    /// </summary>
    class DatosManager
    {
        public const string FICHERO = "lanrizo.db";

        private SQLiteConnection conexion;

        // Lectores entregados por executeReader; dispose cierra los que sigan abiertos, que si no
        // dejarían la base de datos bloqueada para escribir
        private List<SQLiteDataReader> lectores = new List<SQLiteDataReader>();

        public DatosManager()
        {
            bool nueva = !File.Exists(FICHERO);
            conexion = new SQLiteConnection("Data Source=" + FICHERO + ";Version=3;");
            conexion.Open();
            if (nueva)
            {
                using (Stream esquema = typeof(DatosManager).Assembly.GetManifestResourceStream("LanriZo.schema.sql"))
                using (StreamReader lector = new StreamReader(esquema))
                using (SQLiteCommand cmd = new SQLiteCommand(lector.ReadToEnd(), conexion))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private SQLiteCommand crearComando(string sql, SQLiteParameter[] parametros)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conexion);
            cmd.Parameters.AddRange(parametros);
            return cmd;
        }

        /// <summary>
        /// Muestra en el grid las filas de la consulta; las cabeceras son los alias de la SQL.
        /// </summary>
        public void loadGrid(DataGridView grid, string sql, params SQLiteParameter[] parametros)
        {
            DataTable tabla = new DataTable();
            using (SQLiteCommand cmd = crearComando(sql, parametros))
            using (SQLiteDataAdapter adaptador = new SQLiteDataAdapter(cmd))
            {
                adaptador.Fill(tabla);
            }
            grid.DataSource = tabla;
        }

        /// <summary>
        /// Carga un combo con una consulta de dos columnas: la 0 es el valor, como texto, y la 1
        /// el texto que se muestra.
        /// </summary>
        public void loadCombo(ComboBox combo, string sql, params SQLiteParameter[] parametros)
        {
            List<string[]> filas = new List<string[]>();
            using (SQLiteCommand cmd = crearComando(sql, parametros))
            using (SQLiteDataReader lector = cmd.ExecuteReader())
            {
                while (lector.Read())
                {
                    filas.Add(new string[] { Convert.ToString(lector[0]), Convert.ToString(lector[1]) });
                }
            }
            if (combo.Sorted)
            {
                // Un combo Sorted ordena sus textos con String.Compare, pero SelectedValue sigue
                // el orden de las filas: se ordenan igual para que el valor sea el del texto
                filas.Sort((a, b) => String.Compare(a[1], b[1]));
            }
            DataTable tabla = new DataTable();
            tabla.Columns.Add("valor", typeof(string));
            tabla.Columns.Add("texto", typeof(string));
            foreach (string[] fila in filas)
            {
                tabla.Rows.Add(fila[0], fila[1]);
            }
            combo.ValueMember = "valor";
            combo.DisplayMember = "texto";
            combo.DataSource = tabla;
        }

        /// <summary>
        /// Primera columna de la primera fila como texto: null si no hay filas y "" si el valor
        /// es NULL.
        /// </summary>
        public string getUniqueValue(string sql, params SQLiteParameter[] parametros)
        {
            using (SQLiteCommand cmd = crearComando(sql, parametros))
            using (SQLiteDataReader lector = cmd.ExecuteReader())
            {
                if (!lector.Read())
                    return null;
                return Convert.ToString(lector[0]);
            }
        }

        /// <summary>
        /// Lector abierto sobre la conexión de este DatosManager; quien lo pide lo cierra.
        /// </summary>
        public SQLiteDataReader executeReader(string sql, params SQLiteParameter[] parametros)
        {
            SQLiteDataReader lector = crearComando(sql, parametros).ExecuteReader();
            lectores.Add(lector);
            return lector;
        }

        /// <summary>
        /// Ejecuta la sentencia: devuelve "" si fue bien y el texto del error si falló.
        /// </summary>
        public string executeNonQuery(string sql, params SQLiteParameter[] parametros)
        {
            try
            {
                using (SQLiteCommand cmd = crearComando(sql, parametros))
                {
                    cmd.ExecuteNonQuery();
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string getNombreEmpresa(string id_empresa)
        {
            return getUniqueValue("select nombre from EMPRESAS where id_empresa=@id", new SQLiteParameter("@id", id_empresa));
        }

        public string getNombreCliente(string id_cliente)
        {
            return getUniqueValue("select nombre from CLIENTES where id_cliente=@id", new SQLiteParameter("@id", id_cliente));
        }

        public string getLogoEmpresa(string id_empresa)
        {
            return getUniqueValue("select logo from EMPRESAS where id_empresa=@id", new SQLiteParameter("@id", id_empresa));
        }

        /// <summary>
        /// Cierra la conexión; se puede llamar más de una vez.
        /// </summary>
        public void dispose()
        {
            foreach (SQLiteDataReader lector in lectores)
                lector.Close();
            lectores.Clear();
            if (conexion != null)
            {
                conexion.Close();
                conexion.Dispose();
                conexion = null;
            }
        }
    }
}
