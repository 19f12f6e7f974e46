using System;
using System.Windows.Forms;

namespace LanriZo
{
    public partial class frm_LanriZo : Form
    {
        // Cadena SQL para consultar los datos de presupuestos
        public static String sqlPresupuesto; 

        // Cadena SQL para consultar los datos de facturas
        public static String sqlFactura;

        // Cadena SQL para consultar los datos de productos
        private String sqlProducto;

        /// <summary>
        /// This is false until lblVersion_MouseDown sets it. trvMenu_AfterSelect checks it before
        /// showing panConsola.
        /// </summary>
        private bool availableSQL;

        private void loadComboBusquedaProductos()
        {
            // The list is cleared first so a second call does not duplicate the 27 entries.
            cboBusquedaProducto.Items.Clear();
            // Carácter de búsqueda especial para consultar todos los productos
            cboBusquedaProducto.Items.Add('*');
            // The combo ends up with 27 entries: '*' at index 0, then 'A' through 'Z' at indexes 1
            // to 26.
            for (char letra='A'; letra<='Z'; letra++)
                cboBusquedaProducto.Items.Add(letra);
            // Setting index 0 raises SelectedIndexChanged, because the handler is already
            // attached. That selects '*' and loads every product, so the product grid is filled
            // even before the panel is shown.
            cboBusquedaProducto.SelectedIndex = 0;
        }

        private void loadEmpresas()
        {
            DatosManager db = new DatosManager();
            // Only companies whose borrado flag is not set are listed. Column 0 must stay the id
            // and column 1 the name, because the edit and delete handlers read Cells[0] and
            // Cells[1].
            db.loadGrid(dgvEmpresas, "select id_empresa as 'ID Empresa', nombre as 'Nombre', cif as 'Identificador', poblacion as 'Población', telefono as 'Teléfono', movil as 'Móvil', email as 'e-mail' from EMPRESAS where not borrado order by nombre");
            db.dispose();
        }

        private void loadClientes()
        {
            DatosManager db = new DatosManager();
            // Same layout as companies: column 0 is the id, column 1 the name, and rows flagged
            // borrado are left out.
            db.loadGrid(dgvClientes, "select id_cliente as 'ID Cliente', nombre as 'Nombre', cif as 'Identificador', poblacion as 'Población', telefono as 'Teléfono', movil as 'Móvil', email as 'e-mail' from CLIENTES where not borrado order by nombre");
            db.dispose();
        }

        private void loadProductos()
        {
            DatosManager db = new DatosManager();
            // The query comes from sqlProducto, which the letter combo rewrites. Reloading after a
            // new, edit or delete keeps the current letter filter.
            db.loadGrid(dgvProductos, sqlProducto);
            db.dispose();
        }

        private void loadTiposUnidades()
        {
            DatosManager db = new DatosManager();
            // Column 0 is the code passed to the edit form and to esTipoUnidadUsado. Column 1 is
            // the text shown in the messages.
            db.loadGrid(dgvTipoUnidad, "select id_unidad as 'Código', descripcion as 'Tipo unidad' from TIPO_UNIDAD order by descripcion");
            db.dispose();
        }

        private void loadFormasPago()
        {
            DatosManager db = new DatosManager();
            // Column 0 is the code passed to the edit form and to EsFormaPagoUsada. Column 1 is
            // the text shown in the messages.
            db.loadGrid(dgvPago, "select id_pago as 'Código', descripcion as 'Forma de pago' from PAGOS order by descripcion");
            db.dispose();
        }

        /// <summary>
        /// Carga los datos de los presupuestos
        /// </summary>
        private void loadPresupuestos()
        {
            DatosManager db = new DatosManager();
            // This reads the static sqlPresupuesto at call time, so any SQL assigned to it before
            // the call decides which rows appear.
            db.loadGrid(dgvPresupuestos, sqlPresupuesto);
            db.dispose();
        }

        /// <summary>
        /// Carga los datos de las facturas
        /// </summary>
        private void loadFacturas()
        {
            DatosManager db = new DatosManager();
            // As with budgets, the static sqlFactura is read at call time, so whatever was last
            // assigned to it is what loads.
            db.loadGrid(dgvFacturas, sqlFactura);
            db.dispose();
        }

        /// <summary>
        /// The SQL strings are set here, before the first grid load. Their column order is relied
        /// on by fixed cell indexes in the edit and delete handlers.
        /// </summary>
        public frm_LanriZo()
        {
            InitializeComponent();

            // Establecemos la cadena SQL para consultar presupuestos, ordenados
            // primero alfabéticamente por el cliente y luego por fecha descendente
            sqlPresupuesto = "select a.id_presupuesto as 'Nº Pres.', "
                         + "a.id_empresa as 'ID Empresa', b.nombre as 'Empresa', "
                         + "a.id_cliente as 'ID Cliente', c.nombre as 'Cliente', "
                         + "a.fecha as 'Fecha', a.aceptado as 'Aceptado' "
                         + "from presupuestos as a, empresas as b, clientes as c "
                         + "where a.id_empresa = b.id_empresa "
                         + "and a.id_cliente = c.id_cliente "
                         + "order by b.nombre, a.fecha desc, c.nombre, "
                         + "a.id_presupuesto";

            // Consulta SQL para consultar las facturas, ordenadas primero por el
            // nombre de la empresa y luego por el de el cliente
            sqlFactura = "select a.id_factura as 'Nº Fact.', "
                        + "a.id_empresa as 'ID Empresa', b.nombre as 'Empresa', "
                        + "a.id_cliente as 'ID Cliente', c.nombre as 'Cliente', "
                        + "a.fecha as 'Fecha', "
                        + "strftime('%d/%m/%Y', date(julianday(fecha)+plazo)) "
                        + "as Vencimiento, a.pagado as 'Pagado'"
                        + "from facturas as a, empresas as b, clientes as c "
                        + "where a.id_empresa = b.id_empresa "
                        + "and a.id_cliente = c.id_cliente "
                        + "order by b.nombre, a.fecha desc, c.nombre, a.id_factura";

            // Consulta SQL para consultar los productos
            sqlProducto = "select id_producto as 'Código', "
                     + "descripcion as 'Producto', precio as 'Precio' "
                     + "from PRODUCTOS order by descripcion";

            // This must stay after InitializeComponent, which creates the combo and attaches its
            // SelectedIndexChanged handler. Filling the combo here therefore also runs the first
            // product query, using the sqlProducto value set just above.
            this.loadComboBusquedaProductos();
        }

        /// <summary>
        /// This hides every content panel, including the start panel. Each menu branch calls it
        /// first, so only the panel it then shows is visible. A new panel must be added here as
        /// well, or it will stay on screen under the others.
        /// </summary>
        private void toggleDesktop()
        {
            panPresent.Visible = false;
            panEmpresas.Visible = false;
            panClientes.Visible = false;
            panProductos.Visible = false;
            panTiposUnidades.Visible = false;
            panPago.Visible = false;
            panConsola.Visible = false;
            panPresupuestos.Visible = false;
            panFactura.Visible = false;
        }

        private void trvMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The names compared below are the TreeNode.Name values set in the designer, not the
            // visible texts. The parent nodes "nodMantenimiento" and "nodGestion" match no branch,
            // so selecting them changes nothing.
            String nodo = trvMenu.SelectedNode.Name;

            if (nodo.Equals("nodEmpresas"))
            {
                this.toggleDesktop();
                panEmpresas.Visible = true;
                // The panels sit at arbitrary positions and sizes in the designer. Fill docking
                // makes the shown panel take up all of the split container's right side.
                panEmpresas.Dock = DockStyle.Fill;
                this.loadEmpresas();
            }
            else if (nodo.Equals("nodClientes"))
            {
                this.toggleDesktop();
                panClientes.Visible = true;
                panClientes.Dock = DockStyle.Fill;
                this.loadClientes();
            }
            else if (nodo.Equals("nodProductos"))
            {
                this.toggleDesktop();
                panProductos.Visible = true;
                panProductos.Dock = DockStyle.Fill;
                this.loadProductos();
            }
            else if (nodo.Equals("nodTipoUnidad"))
            {
                this.toggleDesktop();
                panTiposUnidades.Visible = true;
                panTiposUnidades.Dock = DockStyle.Fill;
                this.loadTiposUnidades();
            }
            else if (nodo.Equals("nodPago"))
            {
                this.toggleDesktop();
                panPago.Visible = true;
                panPago.Dock = DockStyle.Fill;
                this.loadFormasPago();
            }
            else if (nodo.Equals("nodConsola"))
            {
                // Without the unlock, the user only gets a warning, and the panel currently on
                // screen stays visible because toggleDesktop is not called.
                if (this.availableSQL)
                {
                    this.toggleDesktop();
                    panConsola.Visible = true;
                    panConsola.Dock = DockStyle.Fill;
                }
                else
                    MessageBox.Show("Opción no disponible", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (nodo.Equals("nodPresupuestos"))
            {
                this.toggleDesktop();
                panPresupuestos.Visible = true;
                panPresupuestos.Dock = DockStyle.Fill;
                this.loadPresupuestos();
            }
            else if (nodo.Equals("nodFacturas"))
            {
                this.toggleDesktop();
                panFactura.Visible = true;
                panFactura.Dock = DockStyle.Fill;
                this.loadFacturas();
            }
            else if (nodo.Equals("nodFinalizar"))
            {
                // This ends the message loop for the whole application, not just this form.
                Application.Exit();
            }
        }

        private void btnNewEmpresa_Click(object sender, EventArgs e)
        {
            frmEmpresa empresaFrm = new frmEmpresa();
            empresaFrm.ShowDialog();
            empresaFrm.Dispose();
            // The grid is reloaded whatever the dialog result was, because the dialog's outcome is
            // not inspected.
            this.loadEmpresas(); // refrescamos los datos del grid por si acaso
            dgvEmpresas.Refresh();
        }

        private void btnEditEmpresa_Click(object sender, EventArgs e)
        {
            // Vamos a ver si existe alguna fila seleccionada; no existe ninguna, avisamos
            // con un mensaje informativo sobre que la empresa a modificar debe existir en
            // la base de datos y no puede ser ninguna nueva o no está seleccionada
            if (dgvEmpresas.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionada una empresa", "Modificar empresa");
                return;
            }

            // Existe al menos una fila seleccionada; creamos un diálogo de empresa pasándole
            // el código de la empresa seleccionada en el grid
            frmEmpresa empresaFrm = new frmEmpresa(dgvEmpresas.SelectedRows[0].Cells[0].Value.ToString());
            empresaFrm.ShowDialog(); // mostramos el formulario para modificar la empresa
            empresaFrm.Dispose();
            this.loadEmpresas(); // refrescamos los datos del grid por si acaso
            dgvEmpresas.Refresh();
        }

        private void btnDeleteEmpresa_Click(object sender, EventArgs e)
        {
            // Vamos a ver si existe alguna fila seleccionada; no existe ninguna, avisamos
            // con un mensaje informativo sobre que la empresa a borrar debe existir en
            // la base de datos y no puede ser ninguna nueva o no está seleccionada
            if (dgvEmpresas.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionada una empresa", "Eliminar empresa");
                return;
            }

            // Comprobamos si la empresa que se quiere borrar está en uso. Si está en uso,
            // no se puede borrar, y avisamos con un mensaje y salimos
            if (this.estaEnUso(Constants.EMPRESA, dgvEmpresas.SelectedRows[0].Cells[0].Value.ToString()))
            {
                MessageBox.Show("No se puede borrar la empresa '" + dgvEmpresas.SelectedRows[0].Cells[1].Value.ToString() + "', pues tiene algún presupuesto o alguna factura en uso.", "Eliminar empresa");
                return;
            }

            // Aquí, la empresa seleccionada no está en uso, por lo que podemos borrar su
            // información. Mostramos antes un diálogo de verificación de borrado
            DialogResult result = MessageBox.Show("¿Está seguro de querer eliminar la empresa '" +
                dgvEmpresas.SelectedRows[0].Cells[1].Value.ToString() + "'?", "Eliminar empresa",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                DatosManager db = new DatosManager();
                try
                {
                    // The id is concatenated into the statement unquoted, so it is expected to be
                    // numeric.
                    String delete = "delete from empresas where id_empresa=" + dgvEmpresas.SelectedRows[0].Cells[0].Value.ToString();
                    String mensaje = db.executeNonQuery(delete);
                    // executeNonQuery reports failure by returning a non-empty message, and
                    // success by an empty string. The grid is reloaded in both cases.
                    if (mensaje.Length > 0) // hay error
                    {
                        MessageBox.Show("No se ha podido borrar la empresa: " + mensaje,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.loadEmpresas(); // refrescamos los datos del grid
                    dgvEmpresas.Refresh();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error al borrar la empresa: " + ex.Message,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The connection wrapper is released after both the success path and the catch
                // path.
                db.dispose();
            }
        }

        private void btnNewCliente_Click(object sender, EventArgs e)
        {
            frmCliente clienteFrm = new frmCliente();
            clienteFrm.ShowDialog();
            clienteFrm.Dispose();
            this.loadClientes(); // refrescamos los datos del grid por si acaso
            dgvClientes.Refresh();
        }

        private void btnEditCliente_Click(object sender, EventArgs e)
        {
            // Vamos a ver si existe alguna fila seleccionada; no existe ninguna, avisamos
            // con un mensaje informativo sobre que el cliente a modificar debe existir en
            // la base de datos y no puede ser ninguno nuevo o no está seleccionado
            if (dgvClientes.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionado un cliente", "Modificar cliente");
                return;
            }

            // Existe al menos una fila seleccionada; creamos un diálogo de cliente pasándole
            // el código del cliente seleccionado en el grid
            frmCliente clienteFrm = new frmCliente(dgvClientes.SelectedRows[0].Cells[0].Value.ToString());
            clienteFrm.ShowDialog(); // mostramos el formulario para modificar el cliente
            clienteFrm.Dispose();
            this.loadClientes(); // refrescamos los datos del grid por si acaso
            dgvClientes.Refresh();
        }

        private void btnDeleteCliente_Click(object sender, EventArgs e)
        {
            // Vamos a ver si existe alguna fila seleccionada; no existe ninguna, avisamos
            // con un mensaje informativo sobre que el cliente a borrar debe existir en
            // la base de datos y no puede ser ninguno nuevo o no está seleccionado
            if (dgvClientes.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionada un cliente", "Eliminar cliente");
                return;
            }

            // Comprobamos si el cliente que se quiere borrar está en uso. Si está en uso,
            // no se puede borrar, y avisamos con un mensaje y salimos
            if (this.estaEnUso(Constants.CLIENTE, dgvClientes.SelectedRows[0].Cells[0].Value.ToString()))
            {
                MessageBox.Show("No se puede borrar el cliente '" + dgvClientes.SelectedRows[0].Cells[1].Value.ToString() + "', pues tiene algún presupuesto o alguna factura asociado.", "Eliminar cliente");
                return;
            }

            // Aquí, el cliente seleccionado no está en uso, por lo que podemos borrar su
            // información. Mostramos antes un diálogo de verificación de borrado
            DialogResult result = MessageBox.Show("¿Está seguro de querer eliminar el cliente '" +
                dgvClientes.SelectedRows[0].Cells[1].Value.ToString() + "'?", "Eliminar cliente",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                DatosManager db = new DatosManager();
                try
                {
                    // The client id is concatenated unquoted, so it is expected to be numeric, as
                    // with companies.
                    String delete = "delete from clientes where id_cliente=" + dgvClientes.SelectedRows[0].Cells[0].Value.ToString();
                    String mensaje = db.executeNonQuery(delete);
                    if (mensaje.Length > 0) // hay error
                    {
                        MessageBox.Show("No se ha podido borrar el cliente: " + mensaje,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    db.dispose();
                    this.loadClientes(); // refrescamos los datos del grid
                    dgvClientes.Refresh();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error al borrar el cliente: " + ex.Message,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                db.dispose();
            }
        }

        private void frm_LanriZo_Shown(object sender, EventArgs e)
        {
            // The tree is expanded once the form is on screen, so all child nodes are visible
            // without clicking the two parent nodes.
            trvMenu.ExpandAll();
        }

        private void btnEjecutar_Click(object sender, EventArgs e)
        {
            // Tomamos el comando sql del textarea y lo ejecutamos
            String sql = txtComando.Text.Trim();
            // Requiring at least 6 characters after trimming guarantees that Substring(0, 6) below
            // cannot throw.
            if (sql.Length < 6) // demasiado corto para ser verdadero
            {
                MessageBox.Show("El comando no es válido: es muy corto",
                    "ERROR SQL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Mostramos el SQL tecleado; si es una sentencia SELECT, mostraremos
            // un grid con los registros encontrados
            if (!((sql.Substring(0,6).ToUpper()).Equals("SELECT")))
            {
                DatosManager db = new DatosManager();
                try
                {
                    String mensaje = db.executeNonQuery(sql);
                    // A non-empty return is the message text from executeNonQuery, shown as a
                    // warning. An empty return is reported as success.
                    if (mensaje.Length > 0)
                    {
                        MessageBox.Show("El comando no ha afectado a ningún registro:\n\n" + mensaje, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("El comando SQL:\n\n" + sql + "\n\nse ejecutó correctamente", "Resultado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("El comando SQL:\n\n" + sql + "\n\nprodujo un error:\n\n" + ex.Message, "Resultado", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                db.dispose();
            }
            else // mostramos el grid y los registros que trajera la cadena SQL de entrada
            {
                // SELECT statements run in their own modal results form. Nothing is refreshed here
                // afterwards.
                frmSELECT frm = new frmSELECT(sql);
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void btnNewTipoUnidad_Click(object sender, EventArgs e)
        {
            frmTipoUnidades tipoFrm = new frmTipoUnidades();
            tipoFrm.ShowDialog();
            tipoFrm.Dispose();
            this.loadTiposUnidades(); // refrescamos los datos del grid por si acaso
            dgvTipoUnidad.Refresh();
        }

        private void btnEditTipoUnidad_Click(object sender, EventArgs e)
        {
            // Vamos a ver si existe alguna fila seleccionada; no existe ninguna, avisamos
            // con un mensaje informativo sobre que el tipo de unidad a modificar debe existir en
            // la base de datos y no puede ser ninguno nuevo o no está seleccionado
            if (dgvTipoUnidad.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionado un tipo de unidad", "Modificar tipo de unidad");
                return;
            }

            // Existe al menos una fila seleccionada; creamos un diálogo de tipo de unidad pasándole
            // el código del tipo de unidad seleccionado en el grid
            frmTipoUnidades tipoFrm = new frmTipoUnidades(dgvTipoUnidad.SelectedRows[0].Cells[0].Value.ToString());
            tipoFrm.ShowDialog(); // mostramos el formulario para modificar el tipo de unidad
            tipoFrm.Dispose();
            this.loadTiposUnidades(); // refrescamos los datos del grid por si acaso
            dgvTipoUnidad.Refresh();
        }

        private void btnDeleteTipoUnidad_Click(object sender, EventArgs e)
        {
            // Vamos a ver si existe alguna fila seleccionada; no existe ninguna, avisamos
            // con un mensaje informativo sobre que el tipo de unidad a borrar debe existir en
            // la base de datos y no puede ser ninguno nuevo o no está seleccionado
            if (dgvTipoUnidad.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionada un tipo de unidad", "Eliminar tipo de unidad");
                return;
            }

            // Comprobamos si el tipo de unidad que se quiere borrar está en uso. Si está en uso,
            // no se puede borrar, y avisamos con un mensaje y salimos
            if (this.esTipoUnidadUsado(dgvTipoUnidad.SelectedRows[0].Cells[0].Value.ToString()))
            {
                MessageBox.Show("No se puede borrar el tipo de unidad '" + dgvTipoUnidad.SelectedRows[0].Cells[1].Value.ToString() + "', pues se usa en algún presupuesto o en alguna factura.", "Eliminar tipo de unidad");
                return;
            }

            // Aquí, el tipo de unidad seleccionado no está en uso, por lo que podemos borrar su
            // información. Mostramos antes un diálogo de verificación de borrado
            DialogResult result = MessageBox.Show("¿Está seguro de querer eliminar el tipo de unidad '" +
                dgvTipoUnidad.SelectedRows[0].Cells[1].Value.ToString() + "'?", "Eliminar tipo de unidad",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                DatosManager db = new DatosManager();
                try
                {
                    // The unit code is concatenated unquoted, so it is expected to be numeric.
                    String delete = "delete from tipo_unidad where id_unidad=" + dgvTipoUnidad.SelectedRows[0].Cells[0].Value.ToString();
                    String mensaje = db.executeNonQuery(delete);
                    if (mensaje.Length > 0) // hay error
                    {
                        MessageBox.Show("No se ha podido borrar el tipo de unidad: " + mensaje,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.loadTiposUnidades(); // refrescamos los datos del grid
                    dgvTipoUnidad.Refresh();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error al borrar el tipo de unidad: " + ex.Message,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                db.dispose();
            }
        }

        private void btnNewPresupuesto_Click(object sender, EventArgs e)
        {
            frmPresupuesto presFrm = new frmPresupuesto();
            presFrm.ShowDialog();
            presFrm.Dispose();
            this.loadPresupuestos(); // refrescamos los datos del grid por si acaso
            dgvPresupuestos.Refresh();
        }

        private void btnModifyPresupuesto_Click(object sender, EventArgs e)
        {
            // Vamos a ver si existe alguna fila seleccionada; no existe ninguna, avisamos
            // con un mensaje informativo sobre que el presupuesto a modificar debe existir en
            // la base de datos y no puede ser ninguno nuevo o no está seleccionado
            if (dgvPresupuestos.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionada un presupuesto", "Modificar presupuesto");
                return;
            }

            // Existe al menos una fila seleccionada; creamos un diálogo de presupuesto pasándole
            // el código del presupuesto seleccionado en el grid, así como el código de empresa,
            // el código del cliente, la fecha y el estado de aceptado del presupuesto 
            frmPresupuesto presFrm = new frmPresupuesto(
                dgvPresupuestos.SelectedRows[0].Cells[0].Value.ToString(), // código del presupuesto
                dgvPresupuestos.SelectedRows[0].Cells[1].Value.ToString(), // código de la empresa
                dgvPresupuestos.SelectedRows[0].Cells[3].Value.ToString(), // código del cliente
                dgvPresupuestos.SelectedRows[0].Cells[5].Value.ToString(), // fecha del presupuesto
                dgvPresupuestos.SelectedRows[0].Cells[6].Value.ToString()); // estado del presupuesto
            presFrm.ShowDialog(); // mostramos el formulario para modificar el presupuesto
            presFrm.Dispose();
            this.loadPresupuestos(); // refrescamos los datos del grid por si acaso
            dgvPresupuestos.Refresh();
        }

        private void btrnDeletePresupuesto_Click(object sender, EventArgs e)
        {
            if (dgvPresupuestos.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionado un presupuesto", "Eliminar presupuesto");
                return;
            }

            // Vamos a comprobar si el estado de la fila seleccionada es 'aceptada' (=true), pues
            // en ese caso no se puede borrar
            if (dgvPresupuestos.SelectedRows[0].Cells[6].Value.ToString() == "True")
            {
                MessageBox.Show("No se puede borrar el presupuesto nº " + dgvPresupuestos.SelectedRows[0].Cells[0].Value +
                    ": el presupuesto ya está aceptado.", "Eliminar presupuesto", MessageBoxButtons.OK);
                return;
            }

            // Mostramos un diálogo de verificación de borrado
            DialogResult result = MessageBox.Show("¿Está seguro de querer eliminar el presupuesto nº " + dgvPresupuestos.SelectedRows[0].Cells[0].Value.ToString() + "?", "Eliminar presupuesto", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                DatosManager db = new DatosManager();
                String mensaje = "";
                try
                {
                    // The three keys are captured before deleting, because the statements below
                    // need the company and client ids as well as the number.
                    String id_presupuesto = dgvPresupuestos.SelectedRows[0].Cells[0].Value.ToString();
                    String id_empresa = dgvPresupuestos.SelectedRows[0].Cells[1].Value.ToString();
                    String id_cliente = dgvPresupuestos.SelectedRows[0].Cells[3].Value.ToString();
                    // Borramos primero las entradas del presupuesto
                    String delete = "delete from ENTRADAS_PRESUPUESTO where id_presupuesto=" + id_presupuesto +
                        " and id_empresa=" + id_empresa;
                    // Line items are removed before the header so no entries are left pointing at
                    // a missing budget. The message from this first statement is overwritten by
                    // the next one and is never shown.
                    mensaje = db.executeNonQuery(delete);
                    // Y ahora el presupuesto principal
                    delete = "delete from PRESUPUESTOS where id_presupuesto=" + id_presupuesto +
                        " and id_empresa=" + id_empresa + " and id_cliente=" + id_cliente;
                    // The header delete matches number, company and client together, so the same
                    // number under another company is left alone.
                    mensaje = db.executeNonQuery(delete);
                    if (mensaje.Length > 0) // hay error
                    {
                        MessageBox.Show("No se ha podido borrar el presupuesto: " + mensaje,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // The grid is reloaded only when the header delete reported no error.
                        this.loadPresupuestos(); // refrescamos los datos del grid
                        dgvPresupuestos.Refresh();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error al borrar el presupuesto: " + ex.Message,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                db.dispose();
            }
        }

        private void btnNewFactura_Click(object sender, EventArgs e)
        {
            frmFactura facturaFrm = new frmFactura();
            facturaFrm.ShowDialog();
            facturaFrm.Dispose();
            this.loadFacturas(); // refrescamos los datos del grid por si acaso
            dgvFacturas.Refresh();
        }

        private void btnEditFactura_Click(object sender, EventArgs e)
        {
            // Vamos a ver si existe alguna fila seleccionada; no existe ninguna, avisamos
            // con un mensaje informativo sobre que la factura a modificar debe existir en
            // la base de datos y no puede ser ninguno nuevo o no está seleccionado
            if (dgvFacturas.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionada una factura", "Modificar factura");
                return;
            }

            // Existe al menos una fila seleccionada; creamos un diálogo de factura pasándole
            // el código de la factura seleccionada en el grid, así como el código de empresa,
            // el código del cliente, la fecha y el estado de pago de la factura 
            frmFactura facturaFrm = new frmFactura(
                dgvFacturas.SelectedRows[0].Cells[0].Value.ToString(), // código de la factura
                dgvFacturas.SelectedRows[0].Cells[1].Value.ToString(), // código de la empresa
                dgvFacturas.SelectedRows[0].Cells[3].Value.ToString(), // código del cliente
                dgvFacturas.SelectedRows[0].Cells[5].Value.ToString(), // fecha de la factura
                dgvFacturas.SelectedRows[0].Cells[7].Value.ToString()); // estado de la factura
            facturaFrm.ShowDialog(); // mostramos el formulario para modificar la factura
            facturaFrm.Dispose();
            this.loadFacturas(); // refrescamos los datos del grid por si acaso
            dgvFacturas.Refresh();
        }

        private void btnDeleteFactura_Click(object sender, EventArgs e)
        {
            if (dgvFacturas.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionada una factura", "Eliminar factura");
                return;
            }

            // Vamos a comprobar si el estado de la fila seleccionada es 'pagada' (=true), pues
            // en ese caso no se puede borrar
            if (dgvFacturas.SelectedRows[0].Cells[7].Value.ToString() == "True")
            {
                MessageBox.Show("No se puede borrar la factura nº " + dgvFacturas.SelectedRows[0].Cells[0].Value +
                    ": La factura ya está pagada.", "Eliminar factura", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Mostramos un diálogo de verificación de borrado
            DialogResult result = MessageBox.Show("¿Está seguro de querer eliminar la factura nº " + dgvFacturas.SelectedRows[0].Cells[0].Value.ToString() + "?", "Eliminar factura", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                DatosManager db = new DatosManager();
                String mensaje = "";
                try
                {
                    String id_factura = dgvFacturas.SelectedRows[0].Cells[0].Value.ToString();
                    String id_empresa = dgvFacturas.SelectedRows[0].Cells[1].Value.ToString();
                    String id_cliente = dgvFacturas.SelectedRows[0].Cells[3].Value.ToString();
                    // Borramos primero las entradas de la factura
                    String delete = "delete from ENTRADAS_FACTURA where id_factura=" + id_factura +
                        " and id_empresa=" + id_empresa;
                    // Invoice lines are deleted before the header, and only the header delete's
                    // message is checked.
                    mensaje = db.executeNonQuery(delete);
                    // Y ahora la factura principal
                    delete = "delete from FACTURAS where id_factura=" + id_factura +
                        " and id_empresa=" + id_empresa + " and id_cliente=" + id_cliente;
                    // The header delete is keyed on invoice number, company and client together.
                    mensaje = db.executeNonQuery(delete);
                    if (mensaje.Length > 0) // hay error
                    {
                        MessageBox.Show("No se ha podido borrar la factura: " + mensaje,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        this.loadFacturas(); // refrescamos los datos del grid
                        dgvFacturas.Refresh();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error al borrar la factura: " + ex.Message,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                db.dispose();
            }
        }

        private void btnNewPago_Click(object sender, EventArgs e)
        {
            frmFormaPago pagoFrm = new frmFormaPago();
            pagoFrm.ShowDialog();
            pagoFrm.Dispose();
            this.loadFormasPago(); // refrescamos los datos del grid por si acaso
            dgvPago.Refresh();
        }

        private void btnModifyPago_Click(object sender, EventArgs e)
        {
            // Vamos a ver si existe alguna fila seleccionada; no existe ninguna, avisamos
            // con un mensaje informativo sobre que la forma de pago a modificar debe existir en
            // la base de datos y no puede ser ninguna nueva o no está seleccionada
            if (dgvPago.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionada una forma de pago", "Modificar forma de pago");
                return;
            }

            // Existe al menos una fila seleccionada; creamos un diálogo de forma de pago pasándole
            // el código de la forma de pago seleccionado en el grid
            frmFormaPago pagoFrm = new frmFormaPago(dgvPago.SelectedRows[0].Cells[0].Value.ToString());
            pagoFrm.ShowDialog(); // mostramos el formulario para modificar la forma de pago
            pagoFrm.Dispose();
            this.loadFormasPago(); // refrescamos los datos del grid por si acaso
            dgvPago.Refresh();
        }

        private void btnDeletePago_Click(object sender, EventArgs e)
        {
            // Vamos a ver si existe alguna fila seleccionada; no existe ninguna, avisamos
            // con un mensaje informativo sobre que la forma de pago a borrar debe existir en
            // la base de datos y no puede ser ninguna nueva o no está seleccionada
            if (dgvPago.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionada una forma de pago", "Eliminar forma de pago");
                return;
            }

            // Comprobamos si la forma de pago que se quiere borrar está en uso. Si está en uso,
            // no se puede borrar, y avisamos con un mensaje y salimos
            if (this.EsFormaPagoUsada(dgvPago.SelectedRows[0].Cells[0].Value.ToString()))
            {
                MessageBox.Show("No se puede borrar la forma de pago '" + dgvPago.SelectedRows[0].Cells[1].Value.ToString() + "', pues se usa en alguna factura.", "Eliminar forma de pago");
                return;
            }

            // Aquí, la forma de pago seleccionada no está en uso, por lo que podemos borrar su
            // información. Mostramos antes un diálogo de verificación de borrado
            DialogResult result = MessageBox.Show("¿Está seguro de querer eliminar la forma de pago '" +
                dgvPago.SelectedRows[0].Cells[1].Value.ToString() + "'?", "Eliminar forma de pago",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                DatosManager db = new DatosManager();
                try
                {
                    // The payment code is concatenated unquoted, so it is expected to be numeric.
                    String delete = "delete from PAGOS where id_pago=" + dgvPago.SelectedRows[0].Cells[0].Value.ToString();
                    String mensaje = db.executeNonQuery(delete);
                    if (mensaje.Length > 0) // hay error
                    {
                        MessageBox.Show("No se ha podido borrar la forma de pago: " + mensaje,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.loadFormasPago(); // refrescamos los datos del grid
                    dgvPago.Refresh();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error al borrar la forma de pago: " + ex.Message,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                db.dispose();
            }
        }

        /// <summary>
        /// Función para saber si un registro de la tabla especificada está en uso en la empresa o en el cliente
        /// </summary>
        /// <param name="id">Código del registro que hay que comprobar que está en uso en la empresa o en el cliente</param>
        /// <param name="destino">Código que indica a qué tipo de registro pertenece el identificador; véase la clase Constants</param>
        /// <returns>
        /// TRUE si el registro está en uso en presupuestos o facturas; FALSE si no se usa todavía
        /// </returns>
        private bool estaEnUso(char destino, String id)
        {
            // The result starts as false and stays false if a query throws, so a failed check
            // reports the record as not in use.
            bool usado = false;
            String campo = "";

            // destino chooses the key column: EMPRESA maps to id_empresa and CLIENTE to
            // id_cliente. The same column name is used in both PRESUPUESTOS and FACTURAS.
            if (destino == Constants.EMPRESA)
            {
                campo = "id_empresa";
            }
            else if (destino == Constants.CLIENTE)
            {
                campo = "id_cliente";
            }

            DatosManager db = new DatosManager();
            try
            {
                // For example, a client with id 7 becomes "select count(id_cliente) from
                // PRESUPUESTOS where id_cliente=7".
                String consulta = "select count(" + campo + ") from PRESUPUESTOS where " +
                                    campo + "=" + id;
                String valor = db.getUniqueValue(consulta);
                // A null result and "0" are both taken as no rows. FACTURAS is only queried when
                // budgets have none, so one count is skipped when budgets already use the record.
                if ((valor == null) || (valor == "0"))
                {
                    consulta = "select count(" + campo + ") from FACTURAS where " +
                                    campo + "=" + id;
                    valor = db.getUniqueValue(consulta);
                    if ((valor != null) && (valor != "0"))
                        usado = true;
                }
                else
                {
                    usado = true; // se usa en presupuestos
                }
            }
            catch (Exception ex)
            {
                // The exception is only written to the console. The caller then gets false and
                // goes on to offer the delete.
                Console.WriteLine("Exception message: " + ex.Message);
            }
            // The wrapper is released on both the normal and the exception path before the result
            // is returned.
            db.dispose();

            return usado;
        }

        /// <summary>
        /// Función para saber si un tipo de unidad de medida está en uso o no en presupuestos o facturas
        /// </summary>
        /// <param name="idUnidad">Código del tipo de unidad de medida</param>
        /// <returns>
        /// TRUE si el tipo de unidad de medida está siendo usado en presupuestos o facturas; FALSE en caso contrario
        /// </returns>
        private bool esTipoUnidadUsado(String idUnidad)
        {
            bool usado = false;

            DatosManager db = new DatosManager();
            try
            {
                // Units are looked for in the line-item tables, budget lines first and invoice
                // lines only if budget lines have none.
                String consulta = "select count(id_unidad) from entradas_presupuesto where id_unidad=" + idUnidad;
                String valor = db.getUniqueValue(consulta);
                if ((valor == null) || (valor == "0"))
                {
                    consulta = "select count(id_unidad) from entradas_factura where id_unidad=" + idUnidad;
                    valor = db.getUniqueValue(consulta);
                    if ((valor != null) && (valor != "0"))
                        usado = true;
                }
                else
                {
                    usado = true; // se usa en presupuestos
                }
            }
            catch (Exception ex)
            {
                // As in estaEnUso, an error is logged to the console and the unit is reported as
                // not in use.
                Console.WriteLine("Exception message: " + ex.Message);
            }
            db.dispose();

            return usado;
        }

        /// <summary>
        /// Función para saber si una forma de pago se usa o no en alguna factura
        /// </summary>
        /// <param name="idPago">Código de la forma de pago</param>
        /// <returns>
        /// TRUE si la forma de pago está siendo usada en alguna factura; FALSE en caso contrario
        /// </returns>
        private bool EsFormaPagoUsada(String idPago)
        {
            bool usado = false;

            DatosManager db = new DatosManager();
            try
            {
                // A single count over FACTURAS. A null result or "0" means the payment method is
                // unused.
                String consulta = "select count(id_pago) from FACTURAS where id_pago=" + idPago;
                String valor = db.getUniqueValue(consulta);
                if ((valor != null) && (valor != "0"))
                    usado = true;
            }
            catch (Exception ex)
            {
                // On an exception the method returns false, so the delete confirmation is still
                // offered.
                Console.WriteLine("Exception message: " + ex.Message);
            }
            db.dispose();

            return usado;
        }

        private void btnBuscarPresupuesto_Click(object sender, EventArgs e)
        {
            // "P" and "F" select the budget or invoice variant of the filter form. The grid is
            // reloaded from the static query after it closes.
            frmFiltro filtroFrm = new frmFiltro("P");
            filtroFrm.ShowDialog();
            filtroFrm.Dispose();
            this.loadPresupuestos(); // refrescamos los datos del grid
            dgvPresupuestos.Refresh();
        }

        private void btnBuscarFactura_Click(object sender, EventArgs e)
        {
            // The invoice variant of the filter form. The invoice grid is reloaded from sqlFactura
            // once it closes.
            frmFiltro filtroFrm = new frmFiltro("F");
            filtroFrm.ShowDialog();
            filtroFrm.Dispose();
            this.loadFacturas(); // refrescamos los datos del grid
            dgvFacturas.Refresh();
        }

        /// <summary>
        /// Right-clicking the version label on the start panel unlocks the SQL console. Nothing in
        /// this form resets the flag, so the console stays available until the application closes.
        /// </summary>
        private void lblVersion_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                this.availableSQL = true;
        }

        private void cboBusquedaProducto_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items are chars, so ToString gives a one-character string. "*" means no filter,
            // and any letter means "description starts with that letter".
            String busqueda = cboBusquedaProducto.Items[cboBusquedaProducto.SelectedIndex].ToString();

            
            if (busqueda.Equals("*"))
            {
                // Consulta SQL para consultar todos los productos, ordenados por la descripción (para todos los casos)
                this.sqlProducto = "select id_producto as 'Código', descripcion as 'Producto', precio as 'Precio' from PRODUCTOS order by descripcion";
            }
            else if (busqueda.Length>0)
            {
                // Both the upper- and lower-case prefix are matched. For example, choosing 'B'
                // builds "like 'B%' or like 'b%'", so "Bolt" and "bracket" both appear. The result
                // is still ordered by description.
                this.sqlProducto = "select id_producto as 'Código', descripcion as 'Producto', precio as 'Precio' " +
                    "from PRODUCTOS where descripcion like '" + busqueda.ToUpper() + "%' " +
                    "or descripcion like '" + busqueda.ToLower() + "%' order by descripcion";
            }

            // The grid is reloaded from the updated sqlProducto. If neither branch matched, the
            // previous query stays in force.
            this.loadProductos();
            dgvProductos.Refresh();
        }

        private void btnNewProducto_Click(object sender, EventArgs e)
        {
            frmProductos prodFrm = new frmProductos();
            prodFrm.ShowDialog();
            prodFrm.Dispose();
            this.loadProductos(); // refrescamos los datos del grid por si acaso
            dgvProductos.Refresh();
        }

        private void btnEditProducto_Click(object sender, EventArgs e)
        {
            if (dgvProductos.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionado un producto", "Modificar producto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            frmProductos prodFrm = new frmProductos(dgvProductos.SelectedRows[0].Cells[0].Value.ToString());
            prodFrm.ShowDialog(); // mostramos el formulario para modificar el producto
            prodFrm.Dispose();
            this.loadProductos(); // refrescamos los datos del grid por si acaso
            dgvProductos.Refresh();
        }

        private void btnDeleteProducto_Click(object sender, EventArgs e)
        {
            if (dgvProductos.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe existir o tener seleccionado un producto", "Eliminar producto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult result = MessageBox.Show("¿Está seguro de querer eliminar el producto '" + dgvProductos.SelectedRows[0].Cells[1].Value.ToString() + "'?",
                "Eliminar producto", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                DatosManager db = new DatosManager();
                try
                {
                    // Unlike the other tables, the product id is quoted, so it is treated as text
                    // in this statement. Products get no in-use check before deletion.
                    String delete = "delete from productos where id_producto='" + dgvProductos.SelectedRows[0].Cells[0].Value.ToString() + "'";
                    String mensaje = db.executeNonQuery(delete);
                    if (mensaje.Length > 0) // hay error
                    {
                        MessageBox.Show("No se ha podido borrar el producto: " + mensaje,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.loadProductos(); // refrescamos los datos del grid
                    dgvProductos.Refresh();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error al borrar el producto: " + ex.Message,
                        "Error de eliminación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                db.dispose();
            }
        }

        private void frm_LanriZo_Load(object sender, EventArgs e)
        {
            // At start the start panel is the only visible one, since every panel is created with
            // Visible = false.
            panPresent.Visible = true;
            panPresent.Dock = DockStyle.Fill;
            // The label's designer text is replaced with an empty string when the form loads.
            lblAdquirido.Text = "";
            lblVersion.Text = "Versión: 2009 Freeware";
            lblCreditos.Text = "Desarrollado por Braberel\nhttp://www.vendor.example\ninfo@vendor.example";
        }
    }
}
