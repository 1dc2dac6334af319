/*
 * Start packs a tree view and node into AlarmEventArgs and raises Alarm at once on the calling
 * thread; WakeMeUp.AlarmRang, when subscribed, makes that node the view's selection.
 */
using System;
using System.Windows.Forms;

namespace Datacal
	{

	public class AlarmEventArgs : System.EventArgs
	{
		private TreeNode _treenode;
		private TreeView _treeview;
		public AlarmEventArgs (TreeView tv, TreeNode tn)
		{
			_treeview = tv;
			_treenode = tn;
		}
		public TreeNode Treenode
		{
			get
            {
				return _treenode;
			}
			set
            {
				_treenode = value;
			}
		}
		public TreeView Treeview
		{
			get
            {
				return _treeview;
			}
			set
            {
				_treeview = value;
			}
		}
	}

	public class AlarmClock
	{

		// Define the event.
		public event AlarmEventHandler Alarm;

		protected virtual void OnAlarm(AlarmEventArgs e) {
			// Copying the delegate to a local means a handler removed on another thread after the
			// null check cannot cause a null call.
			AlarmEventHandler handler = Alarm;
			if (handler != null)
            {
				// Invokes the delegates.
				handler(this, e);
			}
		}
		public void Start (TreeView tv, TreeNode tn)
		{
			AlarmEventArgs alarmargs  = new AlarmEventArgs (tv,tn);
			// With no subscribers, nothing happens.
			OnAlarm (alarmargs);
		}
	}

	public class WakeMeUp 
	{
		public void AlarmRang(object sender, AlarmEventArgs e)
		{
			e.Treeview.SelectedNode = e.Treenode;
		}
	}
}
