/*
 * Shows the configuration held in State (email sources with their filters, parsers and actions) as
 * a grouped tile ListView, and draws curves between linked items in the narrow strip panel3 to the
 * left of the list. Refresh is the central step: it empties and refills each group, adds a blank
 * placeholder row at the end of each group whose bounds place the matching "add" button, restores
 * the selection, rebuilds the link paths through update_rutas and updates the license label. Each
 * row's Name holds the element id as text; get_object_from_listviewitem turns it back into the
 * element through State.GetObjectFromId, and placeholder rows, whose Name is empty, map to null.
 * The add, configure, delete, enable, disable and move handlers change the State lists and then
 * call Refresh, so the view is always rebuilt from State rather than edited in place.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using EmailAndParser.Properties;
using EmailAndParser.Actions;
using EmailAndParser.EmailSources;
using EmailAndParser.EmailSources.EmailFilters;
using EmailAndParser.EmailParsers;
using EmailMachine;
using EmailMachine.Actions;
using EmailMachine.EmailParsers;
using EmailMachine.EmailSources;
using System.Drawing.Drawing2D;

namespace EmailAndParser.Main
{
	public partial class LeftPanel : UserControl
	{
		/// <summary>
		/// Curves for links whose origin id is zero or positive; painted dark gray by panel3_Paint.
		/// Rebuilt, with the old paths disposed, on every update_rutas.
		/// </summary>
		private List<GraphicsPath> graphicsPaths_Forward;
		/// <summary>
		/// Curves for links whose origin id is negative; painted light gray by panel3_Paint.
		/// </summary>
		private List<GraphicsPath> graphicsPaths_Backward;

		/// <summary>
		/// Lets AnimateItem re-invoke itself on the UI thread when called from another thread.
		/// </summary>
		private delegate void AnimateItemCallback(int id);

		#region Methods

		/// <summary>
		/// Constructor
		/// </summary>
		public LeftPanel()
			: base()
		{
			// The path lists are created after InitializeComponent; panel3_Paint checks them for
			// null so a paint that comes before this point draws nothing instead of failing.
			this.InitializeComponent();
			graphicsPaths_Forward = new List<GraphicsPath>();
			graphicsPaths_Backward = new List<GraphicsPath>();
		}

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Disposing components releases imageList1 and contextMenuStrip1, which the designer
			// created inside that container.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Update Contents ...
		/// </summary>
		public override void Refresh()
		{
			// Repaints first; the list contents are then rebuilt below from State.
			base.Refresh();

			// The add buttons show only while the panel is enabled, as the Enabled setter leaves them.
			AddActionButton.Visible = Enabled;
			AddEmailParserButton.Visible = Enabled;
			AddEmailSourceButton.Visible = Enabled;

			//------------------------------------------------------------
			//--- Actualizar la lista de Fuentes de email

			//guardar la seleccion actual
			List<string> selection = new List<string>();
			// Selection is remembered by Name, that is by element id, because every ListViewItem
			// is recreated below and the old objects are lost.
			foreach (ListViewItem lvItem in lst_EmailAndParsers.SelectedItems) selection.Add(lvItem.Name);

			//buscar los elementos del grupo e borrarlos
			foreach (ListViewItem item in new System.Collections.ArrayList(lst_EmailAndParsers.Items))
			{
				// Looping over an ArrayList copy lets items be removed without changing the
				// collection being enumerated. Groups are looked up by the Name given to them in
				// InitializeComponent from Glo.
				if (item.Group == lst_EmailAndParsers.Groups[Glo.email_sources.group]/*eliminar todos los elementos del grupo email_sources*/)
				{
					lst_EmailAndParsers.Items.Remove(item);
				}
			}
			//insertar los items en el control listview
			foreach (EmailSourceBase email_source in State.email_sources)
			{
				// Source rows show the email address rather than a name.
				ListViewItem source_item = new ListViewItem(email_source.email_address);
				// The id as text is the key for Items.Find, Items[string] and the id parsing in
				// get_object_from_listviewitem and AnimateItem.
				source_item.Name = email_source.id.ToString();
				source_item.Group = lst_EmailAndParsers.Groups[Glo.email_sources.group];
				source_item.ImageIndex = ReturnImageIndexForThisItem(email_source);
				if (email_source.enabled == false)
				{
					// Disabled elements are drawn in gray in addition to the disabled icon.
					source_item.ForeColor = Color.Gray;
				}

				lst_EmailAndParsers.Items.Add(source_item);

				//obtener los EmailFilter que filtran el email de esta email_source
				List<EmailFilter> filters = email_source.email_filters.FindAll(delegate(EmailFilter email_filter) { return email_filter.filters_email_from_the_email_source_id == email_source.id; });
				// Only filters whose source id points back to this source are listed. They are
				// added right after their source, and the six leading spaces indent them under it.
				foreach (EmailFilter email_filter in filters)
				{
					ListViewItem filter_item = new ListViewItem("      " + email_filter.name);
					filter_item.Name = email_filter.id.ToString();
					filter_item.Group = lst_EmailAndParsers.Groups[Glo.email_sources.group];
					filter_item.ImageIndex = ReturnImageIndexForThisItem(email_filter);
					// A filter is gray when either it or its source is disabled, so disabling a
					// source visibly greys all its filters.
					if (email_filter.enabled == false || email_source.enabled == false)
					{
						filter_item.ForeColor = Color.Gray;
					}
					lst_EmailAndParsers.Items.Add(filter_item);

				}
			}
			{
				// Placeholder row: a single space and no Name, so it maps to no element,
				// AnimateItem skips it, and the selection handlers treat it as the end of the
				// group.
				ListViewItem new_item = new ListViewItem(" ");
				new_item.Group = lst_EmailAndParsers.Groups[Glo.email_sources.group];
				// The row is added before its Bounds are read, so the add button is placed at the
				// row's actual position, offset by 3 px right and 2 px down.
				lst_EmailAndParsers.Items.Add(new_item);

				//--poner el boton (control button) a la altura del item
				AddEmailSourceButton.SetBounds(
					new_item.Bounds.X + 3,
					new_item.Bounds.Y + 2,
					AddEmailSourceButton.Width,
					AddEmailSourceButton.Height);
			}
			//------------------------------------------------------------
			//--- Actualizar la lista de Parsers

			//buscar los elementos del grupo e borrarlos
			foreach (ListViewItem item in new System.Collections.ArrayList(lst_EmailAndParsers.Items))
			{
				if (item.Group == lst_EmailAndParsers.Groups[Glo.email_parsers.group])
				{
					lst_EmailAndParsers.Items.Remove(item);
				}
			}
			//insertar los items en el control listview
			foreach (EmailParserBase email_parser in State.email_parsers)
			{
				// The leading space is part of the text; moveUp and moveDown reselect by comparing
				// this text.
				ListViewItem item = new ListViewItem(" " + email_parser.name);
				item.Group = lst_EmailAndParsers.Groups[Glo.email_parsers.group];
				item.Name = email_parser.id.ToString();
				item.ImageIndex = ReturnImageIndexForThisItem(email_parser);
				if (email_parser.enabled == false)
				{
					item.ForeColor = Color.Gray;
				}
				// Parsers appear in the same order as State.email_parsers, so swapping in State
				// reorders the rows on the next Refresh.
				lst_EmailAndParsers.Items.Add(item);
			}
			{
				// Same placeholder pattern as for email sources, here anchoring
				// AddEmailParserButton.
				ListViewItem new_item = new ListViewItem(" ");
				new_item.Group = lst_EmailAndParsers.Groups[Glo.email_parsers.group];
				lst_EmailAndParsers.Items.Add(new_item);

				//--poner el boton (control button) a la altura del item
				AddEmailParserButton.SetBounds(
					new_item.Bounds.X + 3,
					new_item.Bounds.Y + 2,
					AddEmailParserButton.Width,
					AddEmailParserButton.Height);
			}

			//------------------------------------------------------------
			//--- Actualizar la lista de Actions

			//buscar los elementos del grupo e borrarlos
			foreach (ListViewItem item in new System.Collections.ArrayList(lst_EmailAndParsers.Items))
			{
				if (item.Group == lst_EmailAndParsers.Groups[Glo.actions.group])
				{
					lst_EmailAndParsers.Items.Remove(item);
				}
			}
			//insertar los items en el control listview
			foreach (ActionBase action in State.actions)
			{
				ListViewItem lvItem = new ListViewItem(" " + action.name);
				lvItem.Group = lst_EmailAndParsers.Groups[Glo.actions.group];
				lvItem.ImageIndex = ReturnImageIndexForThisItem(action);
				lvItem.Name = action.id.ToString();
				if (action.enabled == false)
				{
					lvItem.ForeColor = Color.Gray;
				}
				lst_EmailAndParsers.Items.Add(lvItem);
			}
			{
				// Placeholder at the end of the actions group, anchoring AddActionButton.
				ListViewItem new_item = new ListViewItem(" ");
				new_item.Group = lst_EmailAndParsers.Groups[Glo.actions.group];
				lst_EmailAndParsers.Items.Add(new_item);
				AddActionButton.SetBounds(
					new_item.Bounds.X + 3,
					new_item.Bounds.Y + 2,
					AddActionButton.Width,
					AddActionButton.Height);
			}

			//seleccionar de nuevo los elementos que estaban seleccionados al principio
			foreach (string s in selection)
			{
				// Items[s] gives null for an id no longer present, for example a deleted element;
				// the resulting exception is swallowed so that id is simply not reselected.
				try
				{
					lst_EmailAndParsers.Items[s].Selected = true;
				}
				catch
				{
				}
			}

			// Invalidate only schedules a repaint, so the paths rebuilt by update_rutas just below
			// are the ones panel3 draws.
			panel3.Invalidate();

			//------------------------------------------------------------
			update_rutas();
			//------------------------------------------------------------
			//--- pintar el licensing
			//
			if (EmailMachine.State.GetLicenseStatus() == State.LicenseStatusEnum.DemoMode || EmailMachine.State.GetLicenseStatus() == State.LicenseStatusEnum.BadLicenseScenario)
			{
				// The label appears only in DemoMode or BadLicenseScenario; any other status hides
				// it.
				lbl_ApplicationLicenseStatus.Visible = true;
				string palabra_dias;
				// Picks the plural only above one day: 5 gives "dias", while 1 or 0 give "dia".
				if (EmailMachine.State.GetDaysLeft() > 1) palabra_dias = "dias"; else palabra_dias = "dia";
				lbl_ApplicationLicenseStatus.Text = "Estado licencia" + Environment.NewLine + "Expira en " + EmailMachine.State.GetDaysLeft() + " " + palabra_dias + ". Pulse para registrar";
			}
			else
			{
				lbl_ApplicationLicenseStatus.Visible = false;
			}
			//------------------------------------------------------------
		}

		/// <summary>
		/// Control enabled
		/// </summary>
		public bool Enabled
		{
			// Enabled state is taken from the list, not from the UserControl itself.
			get { return lst_EmailAndParsers.Enabled; }
			set
			{
				lst_EmailAndParsers.Enabled = value;

				// The add buttons follow the enabled state here and again on every Refresh.
				AddActionButton.Visible = value;
				AddEmailParserButton.Visible = value;
				AddEmailSourceButton.Visible = value;

				if (value)
				{
					// The link strip is white while enabled and light gray (240, 240, 240) while
					// disabled, matching the look of a disabled list.
					panel3.BackColor = Color.White;
				}
				else
				{
					panel3.BackColor = Color.FromArgb(240, 240, 240);
				}
			}
		}

		/// <summary>
		/// given a id return the respective listviewItem
		/// </summary>
		/// <param name="item_id"></param>
		/// <returns></returns>
		private ListViewItem get_listviewitem_with_this_id(int item_id)
		{
			//Buscar el ListViewItem que tiene el name con un valor igual a email_source.id
			ListViewItem[] list_of_item_matching = lst_EmailAndParsers.Items.Find(Math.Abs(item_id).ToString(), false);
			// Math.Abs lets a negative link id, used to mark backward links, still find the row
			// whose Name holds the positive id. Find with false compares only the Name key, and
			// the first match is returned; an id with no row gives null.
			if (list_of_item_matching.Length > 0)
			{
				return list_of_item_matching[0];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Devuelve el indice de imagen para un item
		/// </summary>
		/// <param name="EmailAndParserItem"></param>
		/// <returns></returns>
		public int ReturnImageIndexForThisItem(object EmailAndParserItem)
		{
			//email_source

			if (EmailAndParserItem.GetType().BaseType == typeof(EmailSourceBase))
			{
				// Matching is on the exact immediate base type, so only direct subclasses of
				// EmailSourceBase, EmailParserBase and ActionBase reach their branches. Indices
				// refer to the keys set on imageList1: each enabled image is even and its disabled
				// image is the next odd index.
				if ((EmailAndParserItem as EmailSourceBase).enabled)
				{
					return 0;//"mailtree";
				}
				else
				{
					return 1;//"mailtree_disabled";
				}
			}
			else if (EmailAndParserItem.GetType() == typeof(EmailFilter))
			{
				// Filters are matched by exact type, not by base type.
				EmailFilter filtro = EmailAndParserItem as EmailFilter;
				//filters_email_from_the_email_source_id è l'id della bandeja, se questa non esiste piu, è cmq false
				object loro_fonte_email = EmailMachine.State.GetObjectFromId(filtro.filters_email_from_the_email_source_id);
				bool la_loro_fonte_email_is_enabled = true;//per default true, perchuè puo succedere che la loro fonte_mail non esista piu
				// When the source id no longer resolves, the source counts as enabled and the icon
				// follows only the filter's own flag.
				if (loro_fonte_email != null)
				{
					la_loro_fonte_email_is_enabled = (loro_fonte_email as EmailSourceBase).enabled;
				}


				// An enabled filter under a disabled source gets 3, the same disabled icon as a
				// disabled filter; only enabled filter plus enabled source gives 2.
				if (filtro.enabled)
				{
					if (la_loro_fonte_email_is_enabled) return 2;//filtro attivo
					else return 3;
				}
				else
				{
					return 3;//filtro disattivo
				}
			}
			else if (EmailAndParserItem.GetType().BaseType == typeof(EmailParserBase))
			{
				if ((EmailAndParserItem as EmailParserBase).enabled)
				{
					return 4; //"cog";
				}
				else
				{
					return 5;//"cog_disabled";
				}
			}
			else if (EmailAndParserItem.GetType().BaseType == typeof(ActionBase))
			{
				// ODBC, MsSQL and MySQL actions share the same database icon pair, 8 and 9.
				if (EmailAndParserItem.GetType() == typeof(ActionODBC))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 8;// "database_save";
					}
					else return 9;//"database_save_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionMsSQL))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 8;// "database_save";
					}
					else return 9;//"database_save_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionMySQL))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 8;// "database_save";
					}
					else return 9;//"database_save_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionRunExternalProgram))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 10;// "ActionRunExternalProgram";
					}
					else return 11;//"ActionRunExternalProgram_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionScript))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 32;// "ActionScript";
					}
					else return 33;//"ActionScript_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionExcel))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 12;// "microsoft_excel";
					}
					else return 13;//"microsoft_excel_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionRunShellCommand))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 30;// "ActionRunShellCommand";
					}
					else return 31;//"ActionRunShellCommand_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionTXT))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 16;// "microsoft_txt";
					}
					else return 17;//"microsoft_txt_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionSendEmail))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 6;// "send_email"
					}
					else return 7;// "send_email_disabled"
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionEmailForward))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 20;// "email";
					}
					else return 21;//"email_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionEmailDeleter))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 18;//"black_mail";
					}
					else return 19;//"black_mail_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionAttachmentSaver))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 22;//"filesave";
					}
					else return 23;//"filesave_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionEmailSaver))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 24;//"eml_file";
					}
					else return 25;//"eml_file_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionBifurcator))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 26;//"bifurcator";
					}
					else return 27;//"bifurcator_disabled";
				}
				else if (EmailAndParserItem.GetType() == typeof(ActionIterator))
				{
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 28;//"iterator";
					}
					else return 29;//"iterator_disabled";
				}
				else
				{
					// Any other direct ActionBase subclass gets the generic action icon pair, 14
					// and 15.
					if ((EmailAndParserItem as ActionBase).enabled)
					{
						return 14;//"action";
					}
					else
					{
						return 15;//"action_disabled";
					}
				}
			}
			else
			{
				// Anything not matched above gets the generic enabled action icon, whatever its
				// state.
				return 14;//action" || //accion por default
			}

		}

		#endregion
		#region Más interfaz
		private void update_rutas()
		{
			// Collects the links to draw; each link knows both rows so its depth can be measured.
			GrafoEnlaces grafo = new GrafoEnlaces();

			// Each pair gives an origin id a and destination id b as supplied by State.
			List<State.TuplaEnteros> pares = State.GetGrafoRelacionesElementos();
			foreach (State.TuplaEnteros par in pares)
			{
				ListViewItem origen = get_listviewitem_with_this_id(par.a);
				ListViewItem destino = get_listviewitem_with_this_id(par.b);
				// Links whose either end has no row in the list are left out.
				if (origen != null && destino != null)
				{
					GrafoEnlaces.Enlace arista = new GrafoEnlaces.Enlace();

					arista.origen = origen;
					arista.id_origen = par.a;
					arista.destino = destino;
					arista.id_destino = par.b;
					grafo.Add(arista);
				}
			}
			// The strip grows by 5 px per row spanned by the deepest link, plus 20 px; a deepest
			// link spanning 3 rows gives 35 px, and no links gives 20 px.
			panel3.Width = (grafo.CalcularMaximaProfundidad() * 5) + 20;


			// Shifts the toolbar buttons right by the strip width plus 5 px, so they line up with
			// the list instead of the strip.
			toolStrip1.Padding = new Padding(panel3.Width + 5, 0, 0, 0);

			// Old paths are disposed before the lists are cleared, since each GraphicsPath holds a
			// GDI+ object.
			foreach (GraphicsPath old_path in graphicsPaths_Backward) old_path.Dispose();
			foreach (GraphicsPath old_path in graphicsPaths_Forward) old_path.Dispose();
			graphicsPaths_Backward.Clear();
			graphicsPaths_Forward.Clear();
			foreach (GrafoEnlaces.Enlace enlace in grafo)
			{
				GraphicsPath camino = new GraphicsPath();

				// Icon bounds are in list coordinates; the list and panel3 both start at the top
				// of mainPanel, so the Y values are used unchanged in panel3.
				Rectangle bounds_origen = enlace.origen.GetBounds(ItemBoundsPortion.Icon);
				Rectangle bounds_destino = enlace.destino.GetBounds(ItemBoundsPortion.Icon);

				// The curve leaves the strip's right edge at the source icon Y + 8, bends left to
				// x = width - 5 - depth*5, then returns to the right edge at the destination icon
				// Y + 2. With width 35 and depth 3 the bend is at x = 15, so longer links sit
				// further left and do not overlap shorter ones.
				Point SourceInicio = new Point(panel3.Width, bounds_origen.Y + 8);
				Point SourceFinal = new Point(panel3.Width - 5 - (enlace.Profundidad * 5), bounds_origen.Y + 8);
				Point DestinationInicio = new Point(panel3.Width - 5 - (enlace.Profundidad * 5), bounds_destino.Y + 2);
				Point DestinationFinal = new Point(panel3.Width, bounds_destino.Y + 2);
				Point[] curvePoints = new Point[] { SourceInicio, SourceFinal, DestinationInicio, DestinationFinal };
				// Four points make one cubic Bezier: the two end points sit on the strip edge and
				// the two inner points pull the curve out to the left.
				camino.AddBeziers(curvePoints);
				// The sign of the origin id alone decides which list, and so which pen, the curve
				// gets.
				if (enlace.id_origen < 0)
				{
					graphicsPaths_Backward.Add(camino);
				}
				else
				{
					graphicsPaths_Forward.Add(camino);
				}
			}
		}
		#endregion
		#region eventos
		//eventos
		private void lst_EmailAndParsers_Leave(object sender, EventArgs e)
		{
			// When the list loses focus the toolbar buttons are disabled and their tooltip texts
			// set back to generic wording.
			configuracionToolStripButton.Enabled = false;
			configuracionToolStripButton.Text = "Configurar";
			borrarToolStripButton.Enabled = false;
			borrarToolStripButton.Text = "Borrar";
			moveDownActionButton.Enabled = false;
			moveDownActionButton.Text = "Bajar item";
			moveUpActionButton.Enabled = false;
			moveUpActionButton.Text = "Subir item";
			desactivarElementoToolStripButton.Enabled = false;
			desactivarElementoToolStripButton.Text = "Deshabilitar item";
			activarElementoToolStripButton.Visible = false;
			activarElementoToolStripButton.Text = "Habilitar item";
		}
		private void lst_EmailAndParsers_Enter(object sender, EventArgs e)
		{
		}
		private void lbl_ApplicationLicenseStatus_Click(object sender, EventArgs e)
		{
			// The dialog receives the current license status and days left; Refresh afterwards
			// updates or hides the license label.
			RegisterDialog r = new RegisterDialog(EmailMachine.State.GetLicenseStatus(), EmailMachine.State.GetDaysLeft());
			r.ShowDialog(this);
			this.Refresh();

		}
		public void AnimateItem(System.Int32 id)
		{
			// When called from a worker thread, the call is re-run on the UI thread through
			// Invoke, which waits for it to finish.
			if (this.InvokeRequired)
			{
				AnimateItemCallback callback = new AnimateItemCallback(AnimateItem);
				this.Invoke(callback, id);
			}
			else
			{
				ListViewItem toAnimate = null;
				//--buscar el item que corresponde al id
				System.Int32 this_id;
				foreach (ListViewItem lvi in lst_EmailAndParsers.Items)
				{
					// Blank placeholder rows are skipped.
					if (lvi.Text.Trim().Length != 0)
					{
						try
						{
							// Rows whose Name is not a number are skipped.
							this_id = Int32.Parse(lvi.Name);
						}
						catch
						{
							continue;
						}
						if (this_id == id)
						{
							toAnimate = lvi;
							break;
						}
					}
					else continue;
				}
				// An id with no matching row hides the animation.
				if (toAnimate == null)
				{
					animation.Visible = false;
					return;
				}
				Rectangle boundsAnimado = toAnimate.GetBounds(ItemBoundsPortion.Entire);
				// The animation is a child of panel3, so x = 0 is the strip's left edge; the
				// item's Y places it on the same row.
				animation.SetBounds(0, boundsAnimado.Y, animation.Width, animation.Height);
				animation.Visible = true;
			}
		}
		public void AddActionButton_Click(object sender, EventArgs e)
		{
			EmailMachine.Actions.ActionEmpty temp = new EmailMachine.Actions.ActionEmpty();
			// The temporary action gets a fresh id before the dialog, so the dialog and its result
			// work with that id.
			temp.id = State.getNewId(null);
			int count_ = 1;
			string name_;
			// Picks the first unused default name: with "Nueva accion 1" and "Nueva accion 2"
			// taken, the loop ends on "Nueva accion 3".
			do
			{
				name_ = "Nueva accion " + count_.ToString();
				count_++;

			} while (State.actions.Find(delegate(EmailMachine.Actions.ActionBase accion)
			{
				return accion.name == name_;
			})
			!= null);

			temp.name = name_;

			ActionDialog dlg = new ActionDialog(temp);
			dlg.ShowDialog(this);
			// Only on OK is the dialog's resulting_action added, not temp itself; on cancel
			// nothing enters State.
			if (dlg.DialogResult == DialogResult.OK)
			{
				EmailMachine.State.actions.Add(dlg.resulting_action);
				this.Refresh();
			}
		}
		public void AddEmailSource_Click(object sender, EventArgs e)
		{
			EmailMachine.EmailSources.EmailSourceEmpty temp = new EmailMachine.EmailSources.EmailSourceEmpty();
			// Sources get a fresh id but no default name; their rows show the email address
			// instead.
			temp.id = State.getNewId(null);
			EmailSourceDialog dlg = new EmailSourceDialog(temp);
			dlg.ShowDialog(this);
			if (dlg.DialogResult == DialogResult.OK)
			{
				State.email_sources.Add(dlg.resulting_email_source);
				this.Refresh();
			}
			else
			{
				// On cancel DeleteEmailStorage is called on the discarded temporary source, as
				// deletion does for sources that are removed.
				temp.DeleteEmailStorage();
			}
		}
		public void AddEmailParserButton_Click(object sender, EventArgs e)
		{
			EmailParserEmpty temp = new EmailParserEmpty();
			temp.id = State.getNewId(null);
			int count_ = 1;
			string name_;
			do
			{
				// Same first-free-name search as for actions: the lowest n for which "Nuevo Parser
				// n" is not taken.
				name_ = "Nuevo Parser " + count_.ToString();
				count_++;

			} while (State.email_parsers.Find(delegate(EmailParserBase EmailParser)
			{
				return EmailParser.name == name_;
			})
			!= null);

			temp.name = name_;

			EmailParserDialog dlg = new EmailParserDialog(temp);
			dlg.ShowDialog(this);
			if (dlg.DialogResult == DialogResult.OK)
			{
				// The parser the dialog returns is appended at the end, so it appears last in its
				// group after Refresh.
				State.email_parsers.Add(dlg.resulting_email_parser);
				this.Refresh();
			}
		}

		private void lst_EmailAndParsers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// No selection: every command is disabled and the enable and disable buttons are
			// hidden.
			if (lst_EmailAndParsers.SelectedItems.Count == 0)
			{
				configuracionToolStripButton.Enabled = false;
				configuracionToolStripMenuItem.Enabled = false;
				configuracionToolStripButton.Text = "Configurar";
				borrarToolStripButton.Enabled = false;
				borrarToolStripMenuItem.Enabled = false;
				borrarToolStripButton.Text = "Borrar";
				moveDownActionButton.Enabled = false;
				bajarToolStripMenuItem.Enabled = false;
				moveDownActionButton.Text = "Bajar accion";
				moveUpActionButton.Enabled = false;
				subirToolStripMenuItem.Enabled = false;
				moveUpActionButton.Text = "Subir accion";
				desactivarElementoToolStripButton.Visible = false;
				desactivarElementoToolStripMenuItem.Enabled = false;
				desactivarElementoToolStripButton.Text = "Deshabilitar item";
				activarElementoToolStripButton.Visible = false;
				activarElementoToolStripMenuItem.Enabled = false;
				activarElementoToolStripButton.Text = "Habilitar item";
			}
			else if (lst_EmailAndParsers.SelectedItems.Count > 1)
			{
				// Several selected: only delete, enable and disable apply, since configure and
				// move work on a single element.
				configuracionToolStripButton.Enabled = false;
				configuracionToolStripMenuItem.Enabled = false;
				configuracionToolStripButton.Text = "Configurar";
				borrarToolStripButton.Enabled = true;
				borrarToolStripMenuItem.Enabled = true;
				borrarToolStripButton.Text = "Borrar";
				moveDownActionButton.Enabled = false;
				bajarToolStripMenuItem.Enabled = false;
				moveDownActionButton.Text = "Bajar accion";
				moveUpActionButton.Enabled = false;
				subirToolStripMenuItem.Enabled = false;
				moveUpActionButton.Text = "Subir accion";
				desactivarElementoToolStripButton.Visible = true;
				desactivarElementoToolStripButton.Enabled = true;
				desactivarElementoToolStripMenuItem.Enabled = true;
				desactivarElementoToolStripButton.Text = "Deshabilitar item";
				activarElementoToolStripButton.Visible = true;
				activarElementoToolStripButton.Enabled = true;
				activarElementoToolStripMenuItem.Enabled = true;
				activarElementoToolStripButton.Text = "Habilitar item";

			}
			else
			{
				configuracionToolStripButton.Enabled = true;
				configuracionToolStripMenuItem.Enabled = true;
				// One selected: configure and delete are always on, with the item text in their
				// tooltips.
				configuracionToolStripButton.Text = "Configurar: " + lst_EmailAndParsers.SelectedItems[0].Text + "";
				borrarToolStripButton.Enabled = true;
				borrarToolStripMenuItem.Enabled = true;
				borrarToolStripButton.Text = "¿Está seguro de querer eliminar el item " + lst_EmailAndParsers.SelectedItems[0].Text;

				//seleccionó un item válido de la lista
				object Elemento = get_object_from_listviewitem(lst_EmailAndParsers.SelectedItems[0]);
				// For a placeholder only the move commands are updated before returning; the
				// enable and disable buttons are left as they were.
				if (Elemento == null)
				{
					moveDownActionButton.Enabled = false;
					bajarToolStripMenuItem.Enabled = false;
					moveDownActionButton.Text = "No disponible para este item";

					moveUpActionButton.Enabled = false;
					subirToolStripMenuItem.Enabled = false;
					moveUpActionButton.Text = "Subir accion";
					return;
				}
				else if (Elemento.GetType() == typeof(EmailFilter))
				{
					#region seleccionó un email filter
					// For a filter, moving is allowed only among rows of the same source; the next
					// and previous rows show where that boundary is.
					int indice_actual = lst_EmailAndParsers.SelectedItems[0].Index;
					//ver si bajar es posible
					ListViewItem siguiente = lst_EmailAndParsers.Items[indice_actual + 1];
					// A next row with empty Name is the group's placeholder, so this is the last
					// row of the email sources group.
					if (siguiente != null && siguiente.Name.Equals(""))
					{
						moveDownActionButton.Enabled = false;
						bajarToolStripMenuItem.Enabled = false;
						moveDownActionButton.Text = "No disponible para este item";
					}
					else if (siguiente.ImageIndex == 0 || siguiente.ImageIndex == 1)//es un tipo fuente de email
					{
						moveDownActionButton.Enabled = false;
						bajarToolStripMenuItem.Enabled = false;
						moveDownActionButton.Text = "No disponible para este item";
					}
					else
					{
						moveDownActionButton.Enabled = true;
						bajarToolStripMenuItem.Enabled = true;
						moveDownActionButton.Text = "No disponible para este item";
					}
					//ver si este es la primera en el grupo
					if (indice_actual == 0)
					{
						moveUpActionButton.Enabled = false;
						subirToolStripMenuItem.Enabled = false;
						moveUpActionButton.Text = "Subir accion";

					}
					else
					{
						ListViewItem otro = lst_EmailAndParsers.Items[indice_actual - 1];

						// A source row just above means this is its source's first filter.
						if (otro.ImageIndex == 0 || otro.ImageIndex == 1)//es un tipo fuente de email
						{
							moveUpActionButton.Enabled = false;
							subirToolStripMenuItem.Enabled = false;
							moveUpActionButton.Text = "Subir accion";

						}
						else
						{
							moveUpActionButton.Enabled = true;
							subirToolStripMenuItem.Enabled = true;
							moveUpActionButton.Text = "Mover \"" + lst_EmailAndParsers.SelectedItems[0].Text + "\" arriba";

						}
					}

					#endregion
				}
				else
				{
					#region seleccionó otro elemento diferente a EmailFilter
					//verificar si bajar es posible
					int indice_actual = lst_EmailAndParsers.SelectedItems[0].Index;
					// Each group ends with a placeholder, so a real item below exists only if the
					// row two ahead is still in the same group. With actions at rows 5 and 6 and
					// the placeholder at 7, row 5 can move down, since row 7 is in the group, but
					// row 6 cannot.
					if (indice_actual + 2 >= lst_EmailAndParsers.Items.Count)
					{
						moveDownActionButton.Enabled = false;
					}
					else
					{
						ListViewItem otro = lst_EmailAndParsers.Items[indice_actual + 2];
						ListViewItem yo = lst_EmailAndParsers.Items[indice_actual];
						if (otro.Group != yo.Group)//es de otro grupo
						{
							moveDownActionButton.Enabled = false;
							bajarToolStripMenuItem.Enabled = false;
							moveDownActionButton.Text = "No disponible para este item";

						}
						else
						{
							moveDownActionButton.Enabled = true;
							bajarToolStripMenuItem.Enabled = true;
							moveDownActionButton.Text = "Mover \"" + lst_EmailAndParsers.SelectedItems[0].Text + "\" abajo";

						}
					}
					//verificar si subir es posible
					indice_actual = lst_EmailAndParsers.SelectedItems[0].Index;
					// Moving up needs a previous row in the same group; row 0 or the first row
					// after another group's placeholder cannot move up.
					if (indice_actual == 0)
					{
						moveUpActionButton.Enabled = false;
					}
					else
					{
						ListViewItem otro = lst_EmailAndParsers.Items[indice_actual - 1];
						ListViewItem yo = lst_EmailAndParsers.Items[indice_actual];
						if (otro.Group != yo.Group)//es de otro grupo
						{
							moveUpActionButton.Enabled = false;
							subirToolStripMenuItem.Enabled = false;
							moveUpActionButton.Text = "Subir accion";

						}
						else
						{
							moveUpActionButton.Enabled = true;
							subirToolStripMenuItem.Enabled = true;
							moveUpActionButton.Text = "Mover \"" + lst_EmailAndParsers.SelectedItems[0].Text + "\" arriba";

						}
					}

					#endregion
				}
				bool está_activo;

				// Reads the enabled flag with the same type tests used elsewhere; an unmatched
				// type counts as disabled.
				if (Elemento.GetType().BaseType == typeof(EmailSourceBase))
				{
					está_activo = (Elemento as EmailSourceBase).enabled;
				}
				else if (Elemento.GetType() == typeof(EmailFilter))
				{
					está_activo = (Elemento as EmailFilter).enabled;
				}
				else if (Elemento.GetType().BaseType == typeof(EmailParserBase))
				{
					está_activo = (Elemento as EmailParserBase).enabled;
				}
				else if (Elemento.GetType().BaseType == typeof(ActionBase))
				{
					está_activo = (Elemento as ActionBase).enabled;
				}
				else
					está_activo = false;



				// Only one of each enable and disable pair is shown: an active element offers
				// disable, an inactive one offers enable.
				if (está_activo)
				{
					desactivarElementoToolStripButton.Visible = true;
					desactivarElementoToolStripButton.Enabled = true;
					desactivarElementoToolStripMenuItem.Visible = true;
					desactivarElementoToolStripMenuItem.Enabled = true;
					activarElementoToolStripButton.Visible = false;
					activarElementoToolStripButton.Enabled = false;
					activarElementoToolStripMenuItem.Visible = false;
					activarElementoToolStripMenuItem.Enabled = false;
				}
				else
				{
					desactivarElementoToolStripButton.Visible = false;
					desactivarElementoToolStripButton.Enabled = false;
					desactivarElementoToolStripMenuItem.Visible = false;
					desactivarElementoToolStripMenuItem.Enabled = false;
					activarElementoToolStripButton.Visible = true;
					activarElementoToolStripButton.Enabled = true;
					activarElementoToolStripMenuItem.Visible = true;
					activarElementoToolStripMenuItem.Enabled = true;
				}


			}


		}
		private void activarElementoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem lvi in lst_EmailAndParsers.SelectedItems)
			{
				object Elemento = get_object_from_listviewitem(lvi);
				if (Elemento == null) continue;
				// Enabling a source also enables every filter in its list.
				if (Elemento.GetType().BaseType == typeof(EmailSourceBase))
				{
					EmailSourceBase es = Elemento as EmailSourceBase;
					es.enabled = true;
					foreach (EmailFilter ef in es.email_filters)
					{
						ef.enabled = true;
					}
				}
				else
					if (Elemento.GetType() == typeof(EmailFilter))
					{
						EmailFilter ef = Elemento as EmailFilter;
						// Enabling a filter leaves its source unchanged.
						ef.enabled = true;
					}
					else if (Elemento.GetType().BaseType == typeof(EmailParserBase))
					{
						EmailParserBase ep = Elemento as EmailParserBase;
						ep.enabled = true;
					}
					else if (Elemento.GetType().BaseType == typeof(ActionBase))
					{
						ActionBase ap = Elemento as ActionBase;
						ap.enabled = true;
					}
					else
					{
						return;
					}
			}
			// One Refresh after all changes redraws gray rows, icons and link curves.
			this.Refresh();
		}
		private void desactivarElementoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem lvi in lst_EmailAndParsers.SelectedItems)
			{
				object Elemento = get_object_from_listviewitem(lvi);
				if (Elemento == null) continue;
				if (Elemento.GetType().BaseType == typeof(EmailSourceBase))
				{
					EmailSourceBase es = Elemento as EmailSourceBase;
					// Disabling a source also disables every filter in its list.
					es.enabled = false;
					foreach (EmailFilter ef in es.email_filters)
					{
						ef.enabled = false;
					}
				}
				else
					if (Elemento.GetType() == typeof(EmailFilter))
					{
						EmailFilter ef = Elemento as EmailFilter;
						ef.enabled = false;
					}
					else if (Elemento.GetType().BaseType == typeof(EmailParserBase))
					{
						EmailParserBase ep = Elemento as EmailParserBase;
						ep.enabled = false;
					}
					else if (Elemento.GetType().BaseType == typeof(ActionBase))
					{
						ActionBase ap = Elemento as ActionBase;
						ap.enabled = false;
					}
					else
					{
						return;
					}
			}
			// One Refresh after all changes redraws every affected row.
			this.Refresh();
		}
		private void moveUpActionButton_Click(object sender, EventArgs e)
		{
			if (lst_EmailAndParsers.SelectedItems.Count == 0) return;
			//guardar el texto del item para volver a seleccionarlo despues
			String text_ = lst_EmailAndParsers.SelectedItems[0].Text;

			int id_del_elemento;
			try
			{
				// A placeholder row has no numeric Name, so the command does nothing for it.
				id_del_elemento = Int32.Parse(lst_EmailAndParsers.SelectedItems[0].Name);
			}
			catch (Exception)
			{
				return;
			}

			object Elemento = EmailMachine.State.GetObjectFromId(id_del_elemento);
			if (Elemento.GetType().BaseType == typeof(EmailSourceBase))//es ta es una fuente + email
			{
				EmailSourceBase esb = Elemento as EmailSourceBase;
				EmailSourceBase other_email_source;
				try
				{
					// For the first source IndexOf - 1 is -1, the indexer throws, and the catch
					// ends the command without moving anything.
					other_email_source = EmailMachine.State.email_sources[EmailMachine.State.email_sources.IndexOf(esb) - 1];
					if (other_email_source == null) return;
				}
				catch
				{
					return;
				}

				// The swap is done in State; the list only shows the new order after Refresh.
				EmailMachine.State.SwapEmailSources(esb, other_email_source);

				this.Refresh();
			}
			else if (Elemento.GetType() == typeof(EmailFilter))
			{
				EmailFilter ef = Elemento as EmailFilter;
				EmailFilter other_email_filter;
				try
				{
					// A filter moves inside its own source's filter list, found through the source
					// id the filter stores.
					object de_donde_salia = EmailMachine.State.GetObjectFromId(ef.filters_email_from_the_email_source_id);
					if (de_donde_salia.GetType().BaseType != typeof(EmailSourceBase)) return;

					EmailSourceBase source_filter_from = de_donde_salia as EmailSourceBase;

					// The first filter gives index -1 and is stopped by the catch.
					other_email_filter = source_filter_from.email_filters[source_filter_from.email_filters.IndexOf(ef) - 1];

					if (other_email_filter == null) return;
				}
				catch
				{
					return;
				}

				EmailMachine.State.SwapEmailFilters(ef, other_email_filter);

				this.Refresh();

			}
			else if (Elemento.GetType().BaseType == typeof(EmailParserBase))
			{
				EmailParserBase ep = Elemento as EmailParserBase;
				EmailParserBase other_email_parser;
				try
				{
					// Same pattern for parsers: the previous element in State.email_parsers, none
					// for the first.
					other_email_parser = EmailMachine.State.email_parsers[EmailMachine.State.email_parsers.IndexOf(ep) - 1];
					//Formula para calcular el indice anterior del elemento actual

					if (other_email_parser == null) return;
				}
				catch
				{
					return;
				}

				EmailMachine.State.SwapEmailParsers(ep, other_email_parser);

				this.Refresh();
			}
			else if (Elemento.GetType().BaseType == typeof(ActionBase))
			{
				ActionBase ap = Elemento as ActionBase;
				ActionBase other_action;
				try
				{
					// Same pattern for actions against State.actions.
					other_action = EmailMachine.State.actions[
						EmailMachine.State.actions.IndexOf(ap) - 1];//Formula para calcular el indice anterior del elemento actual

					if (other_action == null) return;
				}
				catch
				{
					return;
				}

				EmailMachine.State.SwapActions(ap, other_action);

				this.Refresh();


			}
			else
			{
				return;
			}
			// Selects the first row whose text equals the saved text; rows with the same text
			// elsewhere could match first.
			foreach (ListViewItem lvi in lst_EmailAndParsers.Items)
			{
				if (lvi.Text == text_)
				{
					lvi.Selected = true;
					break;
				}
			}
		}

		private void moveDownActionButton_Click(object sender, EventArgs e)
		{
			if (lst_EmailAndParsers.SelectedItems.Count == 0) return;
			// Saved for reselection after the Refresh below, as in moveUpActionButton_Click.
			String text_ = lst_EmailAndParsers.SelectedItems[0].Text;

			int id_del_elemento;
			try
			{
				id_del_elemento = Int32.Parse(lst_EmailAndParsers.SelectedItems[0].Name);
			}
			catch (Exception)
			{
				return;
			}

			object Elemento = EmailMachine.State.GetObjectFromId(id_del_elemento);
			if (Elemento.GetType().BaseType == typeof(EmailSourceBase))//es ta es una fuente + email
			{
				EmailSourceBase esb = Elemento as EmailSourceBase;
				EmailSourceBase other_email_source;
				try
				{
					// For the last source IndexOf + 1 equals Count, the indexer throws, and the
					// catch ends the command without a swap.
					other_email_source = EmailMachine.State.email_sources[EmailMachine.State.email_sources.IndexOf(esb) + 1];
					//Formula para calcular el indice siguiente del elemento actual

					if (other_email_source == null) return;
				}
				catch
				{
					return;
				}

				EmailMachine.State.SwapEmailSources(esb, other_email_source);

				this.Refresh();
			}
			else if (Elemento.GetType() == typeof(EmailFilter))
			{
				EmailFilter ef = Elemento as EmailFilter;
				EmailFilter other_email_filter;
				try
				{
					object de_donde_salia = EmailMachine.State.GetObjectFromId(ef.filters_email_from_the_email_source_id);
					if (de_donde_salia.GetType().BaseType != typeof(EmailSourceBase)) return;

					EmailSourceBase source_filter_from = de_donde_salia as EmailSourceBase;

					// The last filter of its source gives an index past the end and is stopped by
					// the catch.
					other_email_filter = source_filter_from.email_filters[source_filter_from.email_filters.IndexOf(ef) + 1];
					if (other_email_filter == null) return;
				}
				catch
				{
					return;
				}

				EmailMachine.State.SwapEmailFilters(ef, other_email_filter);

				this.Refresh();
			}
			else if (Elemento.GetType().BaseType == typeof(EmailParserBase))
			{
				EmailParserBase ep = Elemento as EmailParserBase;
				EmailParserBase other_email_parser;
				try
				{
					// The next element in State.email_parsers; the last parser has none.
					other_email_parser = EmailMachine.State.email_parsers[EmailMachine.State.email_parsers.IndexOf(ep) + 1];
					//Formula para calcular el indice siguiente del elemento actual
					if (other_email_parser == null) return;
				}
				catch
				{
					return;
				}

				EmailMachine.State.SwapEmailParsers(ep, other_email_parser);

				this.Refresh();
			}
			else if (Elemento.GetType().BaseType == typeof(ActionBase))
			{
				ActionBase ap = Elemento as ActionBase;
				ActionBase other_action;
				try
				{
					// The next element in State.actions; the last action has none.
					other_action = EmailMachine.State.actions[
						EmailMachine.State.actions.IndexOf(ap) + 1];//Formula para calcular el indice siguiente del elemento actual

					if (other_action == null) return;
				}
				catch
				{
					return;
				}

				EmailMachine.State.SwapActions(ap, other_action);

				this.Refresh();


			}
			else
			{
				return;
			}
			// Selects the first row whose text matches the moved element's saved text.
			foreach (ListViewItem lvi in lst_EmailAndParsers.Items)
			{
				if (lvi.Text == text_)
				{
					lvi.Selected = true;
					break;
				}
			}
		}
		private void borrarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Asks for confirmation once for the whole selection; answering No leaves everything
			// in place.
			if (lst_EmailAndParsers.SelectedItems.Count > 1)
			{
				if (MessageBox.Show(
					"¿Está seguro de querer eliminar la selección de items?", "Eliminar items",
					MessageBoxButtons.YesNo) == DialogResult.No)
				{

					return;
				}
			}
			else if (
				lst_EmailAndParsers.SelectedItems.Count == 1
				)
			{
				if (MessageBox.Show(
					"¿Está seguro de querer eliminar el item " + lst_EmailAndParsers.SelectedItems[0].Text.Trim() + "?", "Eliminar items",
					MessageBoxButtons.YesNo) == DialogResult.No)
				{

					return;
				}
			}
			else
			{
				// With nothing selected the command does nothing.
				return;
			}//no debería pasar
			foreach (ListViewItem lvi in lst_EmailAndParsers.SelectedItems)
			{
				object Elemento = get_object_from_listviewitem(lvi);
				if (Elemento != null)
				{
					if (Elemento.GetType().BaseType == typeof(EmailSourceBase))
					{
						EmailSourceBase es = Elemento as EmailSourceBase;

						// The source's storage is deleted before the source leaves
						// State.email_sources.
						es.DeleteEmailStorage();

						EmailMachine.State.email_sources.Remove(es);
					}
					else
						if (Elemento.GetType() == typeof(EmailFilter))
						{
							EmailFilter ef = Elemento as EmailFilter;
							object de_donde_salia = EmailMachine.State.GetObjectFromId(ef.filters_email_from_the_email_source_id);
							// A filter whose source id no longer resolves is skipped.
							if (de_donde_salia == null) continue;
							if (de_donde_salia.GetType().BaseType != typeof(EmailSourceBase)) return;

							EmailSourceBase es = de_donde_salia as EmailSourceBase;

							// Filters live in their source's list, so they are removed from there,
							// not from State.
							es.email_filters.Remove(ef);
						}
						else if (Elemento.GetType().BaseType == typeof(EmailParserBase))
						{
							EmailParserBase ep = Elemento as EmailParserBase;
							EmailMachine.State.email_parsers.Remove(ep);
						}
						else if (Elemento.GetType().BaseType == typeof(ActionBase))
						{
							ActionBase ap = (Elemento as ActionBase);
							EmailMachine.State.actions.Remove(ap);
						}
				}
			}
			// Runs once after all removals, before Refresh redraws the link curves from State.
			State.RemoveWrongLinksBetweenItems();
			this.Refresh();
		}
		private object get_object_from_listviewitem(ListViewItem item)
		{
			//usar el Name del listviewitem, del que se puede extraer el id
			if (item == null) return null;

			Int32 id;
			try
			{
				// Placeholder rows have an empty Name, which fails to parse and gives null.
				id = Int32.Parse(item.Name);
			}
			catch (Exception)
			{
				return null;//el item no es ninguna fuente + email, parser ni accion
			}

			// Any numeric Name is resolved through State; an id State does not know gives whatever
			// GetObjectFromId returns.
			return EmailMachine.State.GetObjectFromId(id);
		}
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
		}
		private void panel3_Paint(object sender, PaintEventArgs e)
		{
			// One arrow cap is shared by both pens: forward links in dark gray, backward links in
			// light gray, each with a round start and an arrow at the destination end.
			System.Drawing.Drawing2D.AdjustableArrowCap bigArrow = new System.Drawing.Drawing2D.AdjustableArrowCap(3, 3);

			Pen forwardPen = new Pen(Brushes.DarkGray);
			forwardPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			forwardPen.CustomEndCap = bigArrow;


			Pen backwardPen = new Pen(Brushes.LightGray);
			backwardPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			backwardPen.CustomEndCap = bigArrow;
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

			// Nothing is drawn before the constructor has created the path lists.
			if (graphicsPaths_Backward == null || graphicsPaths_Forward == null) return;
			foreach (GraphicsPath camino in graphicsPaths_Forward)
			{
				e.Graphics.DrawPath(forwardPen, camino);
			}
			foreach (GraphicsPath camino in graphicsPaths_Backward)
			{
				e.Graphics.DrawPath(backwardPen, camino);
			}
			// Pens and the cap are created on each paint and disposed at its end.
			forwardPen.Dispose();
			backwardPen.Dispose();
			bigArrow.Dispose();

		}
		private void lst_EmailAndParsers_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete runs the same confirmation and deletion as the menu; Return opens
			// configuration like a double click.
			if (e.KeyCode == Keys.Delete) borrarToolStripMenuItem_Click(null, null);
			else if (e.KeyCode == Keys.Return) configuration_item_clicked(null, null);
		}

		private void configuration_item_clicked(object sender, EventArgs e)
		{
			// mostrar el form de configuracion sólo el primer item seleccionado
			if (lst_EmailAndParsers.SelectedItems.Count == 0) return;
			// Only the first selected element is configured.
			object Elemento = get_object_from_listviewitem(lst_EmailAndParsers.SelectedItems[0]);
			if (Elemento == null) return;
			if (Elemento.GetType().BaseType == typeof(EmailSourceBase))//es ta es una fuente + email
			{
				EmailSourceBase es_original = Elemento as EmailSourceBase;
				EmailSourceDialog esd = new EmailSourceDialog(es_original);
				esd.ShowDialog(this);
				if (esd.DialogResult == DialogResult.OK)
				{
					//el id de la fuente se mantiene
					esd.resulting_email_source.id = es_original.id;

					// The element is replaced at the same position, keeping its order in the list
					// and on screen.
					int position = EmailMachine.State.email_sources.IndexOf(es_original);
					EmailMachine.State.email_sources.RemoveAt(position);
					EmailMachine.State.email_sources.Insert(position, esd.resulting_email_source);
				}
			}
			else if (Elemento.GetType() == typeof(EmailFilter))
			{
				EmailFilter ef = Elemento as EmailFilter;
				if (ef == null) return;
				//buscar un email_source con su id
				object objeto_up = EmailMachine.State.GetObjectFromId(ef.filters_email_from_the_email_source_id);

				// A filter is configured together with the source it reads from; without that
				// source the dialog is not shown.
				if (objeto_up == null ||
					objeto_up.GetType().BaseType != typeof(EmailSourceBase)) return;
				EmailMachine.EmailSources.EmailSourceBase source_filter_from = objeto_up as EmailMachine.EmailSources.EmailSourceBase;

				EmailAndParser.EmailSources.EmailFilters.EmailFilterDialog efd = new EmailAndParser.EmailSources.EmailFilters.EmailFilterDialog(ef, source_filter_from);
				efd.ShowDialog(this);
				if (efd.DialogResult == DialogResult.OK)
				{
					// The edited filter replaces the original at the same place in its source's
					// filter list.
					int position = source_filter_from.email_filters.IndexOf(ef);
					source_filter_from.email_filters.RemoveAt(position);
					source_filter_from.email_filters.Insert(position, efd.resulting_email_filter);
				}
			}
			else if (Elemento.GetType().BaseType == typeof(EmailParserBase))
			{
				EmailParserBase epb_original = Elemento as EmailParserBase;
				EmailParserDialog epd = new EmailParserDialog(epb_original);
				epd.ShowDialog(this);
				if (epd.DialogResult == DialogResult.OK)
				{
					// The parser returned by the dialog replaces the original at the same position
					// in State.email_parsers.
					int position = EmailMachine.State.email_parsers.IndexOf(epb_original);
					EmailMachine.State.email_parsers.RemoveAt(position);
					EmailMachine.State.email_parsers.Insert(position, epd.resulting_email_parser);
				}
			}
			else if (Elemento.GetType().BaseType == typeof(ActionBase))
			{
				ActionBase ap_original = Elemento as ActionBase;

				ActionDialog adlg = new ActionDialog(ap_original);
				adlg.ShowDialog(this);
				if (adlg.DialogResult == DialogResult.OK)
				{
					// The action returned by the dialog replaces the original at the same position
					// in State.actions.
					int position = EmailMachine.State.actions.IndexOf(ap_original);
					EmailMachine.State.actions.RemoveAt(position);
					EmailMachine.State.actions.Insert(position, adlg.resulting_action);
				}
			}
			// Refresh runs whether the dialog was accepted or cancelled.
			this.Refresh();
		}
		#endregion

		/// <summary>
		/// Lista de enlaces entre items para dibujar en el panel
		/// </summary>
		private class GrafoEnlaces : List<GrafoEnlaces.Enlace>
		{
			/// <summary>
			/// Largest row span among all links; an empty graph gives 0.
			/// </summary>
			public int CalcularMaximaProfundidad()
			{
				int maxima = 0;
				foreach (Enlace enlace in this)
				{
					int profundidad = enlace.Profundidad;
					if (profundidad > maxima)
					{
						maxima = profundidad;
					}
				}
				return maxima;
			}

			/// <summary>
			/// One link between two rows, keeping the ids so the sign of id_origen can choose the
			/// pen.
			/// </summary>
			public class Enlace
			{
				public ListViewItem origen;
				public ListViewItem destino;
				public int id_origen;
				public int id_destino;

				public int Profundidad
				{
					// Rows spanned by the link: origin at row 2 and destination at row 7 give 5,
					// and the order of the ends does not matter.
					get { return Math.Abs(destino.Index - origen.Index); }
				}
			}
		}
	}
}
