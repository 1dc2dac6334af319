// Stands in for the instrument library: the instruments' views that Datacal places in its panels.
using System;
using System.Windows.Forms;

namespace AoipInstrLib
{
	// Édite l'objet lié : la grille modifie directement l'objet du document
	public class InstrView : UserControl
	{
		private PropertyGrid grid;

		public InstrView()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.grid = new PropertyGrid();
			this.SuspendLayout();
			this.grid.Dock = DockStyle.Fill;
			this.grid.ToolbarVisible = false;
			this.grid.Name = "grid";
			this.Controls.Add(this.grid);
			this.Name = "InstrView";
			this.Size = new System.Drawing.Size(460, 260);
			this.ResumeLayout(false);
		}

		public void Bind(object edited)
		{
			grid.SelectedObject = edited;
			grid.Refresh();			// le même objet relu : la grille ne se recharge pas d'elle-même
		}

		public void RefreshAllControls()
		{
			grid.Refresh();
		}
	}

	// Le réglage général
	public class Calys150SetupCtrl : InstrView
	{
	}

	// Lignes relues sur l'instrument chaque seconde (instrument virtuel, fichiers de configuration)
	public class InstrLiveView : UserControl
	{
		private System.ComponentModel.IContainer components;
		private ListBox list;
		private Timer timer;
		private Func<string[]> read;

		public InstrLiveView(float fontSize, Func<string[]> read)
		{
			InitializeComponent();
			this.list.Font = new System.Drawing.Font(this.Font.FontFamily, fontSize);
			this.read = read;
			this.timer.Start();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.list = new ListBox();
			this.timer = new Timer(this.components);
			this.SuspendLayout();
			this.list.Dock = DockStyle.Fill;
			this.list.IntegralHeight = false;
			this.list.Name = "list";
			this.timer.Interval = 1000;
			this.timer.Tick += new EventHandler(this.timer_Tick);
			this.Controls.Add(this.list);
			this.Name = "InstrLiveView";
			this.Size = new System.Drawing.Size(460, 200);
			this.ResumeLayout(false);
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			string[] lines = read();
			if (String.Join("\n", lines) == String.Join("\n", (string[])new System.Collections.ArrayList(list.Items).ToArray(typeof(string))))
				return;
			list.Items.Clear();
			list.Items.AddRange(lines);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
