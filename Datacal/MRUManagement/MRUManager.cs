/*
 * Keeps recently opened files newest first, capped at MaxMRULength, shows them as numbered entries
 * under a menu item and stores them in the current user's registry. Initialize must run first: it
 * sets the owner, the menu item and the key, loads File0, File1... up to the first missing value,
 * and builds the menu. Each change rewrites the whole key through SaveList, then rebuilds the
 * submenu through RefreshMenu. A click passes the item's full path, kept in its Tag, to the
 * owner's OpenMRUFile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MRUManagement
{
	// Most recently used files, listed under a menu item and kept in
	// HKCU\<registry path>\MRU as File0 (latest), File1...
	
	public class MRUManager
	{
		IMRUClient _owner;
		ToolStripMenuItem _mruItem;
		string _registryPath;
		List<string> _mruList = new List<string>();
		int _maxMRULength = 10;
		int _maxDisplayNameLength = 40;

		public int MaxMRULength
		{
			get { return _maxMRULength; }
			set
			{
				_maxMRULength = value;
				if(_mruList.Count > value)
				{
					// Lowering the limit drops the oldest entries; for example, 12 files and a new
					// limit of 10 removes the entries at indexes 10 and 11.
					_mruList.RemoveRange(value, _mruList.Count - value);
					SaveList();
				}
				RefreshMenu();
			}
		}

		public int MaxDisplayNameLength
		{
			get { return _maxDisplayNameLength; }
			set { _maxDisplayNameLength = value; RefreshMenu(); }
		}

		public void Initialize(IMRUClient owner, ToolStripMenuItem mruItem, string registryPath)
		{
			_owner = owner;
			_mruItem = mruItem;
			_registryPath = registryPath + "\\MRU";

			RegistryKey key = Registry.CurrentUser.OpenSubKey(_registryPath);
			if(key != null)
			{
				string file;
				for(int i = 0 ; (file = key.GetValue("File" + i) as string) != null ; i++)
					_mruList.Add(file);
				key.Close();
			}
			RefreshMenu();
		}

		public void Add(string file)
		{
			// Removing the path first keeps each path only once, so re-adding a listed file moves
			// it to the top instead of duplicating it.
			_mruList.Remove(file);
			_mruList.Insert(0, file);
			if(_mruList.Count > _maxMRULength)
				_mruList.RemoveRange(_maxMRULength, _mruList.Count - _maxMRULength);
			SaveList();
			RefreshMenu();
		}

		public void Remove(string file)
		{
			if(_mruList.Remove(file))
			{
				SaveList();
				RefreshMenu();
			}
		}

		void SaveList()
		{
			try
			{
				RegistryKey key = Registry.CurrentUser.CreateSubKey(_registryPath);
				// All values are deleted before writing because Initialize reads until the first
				// gap: if the list shrank from 5 to 3 entries, a leftover File3 and File4 would
				// otherwise be loaded back.
				foreach(string name in key.GetValueNames())
					key.DeleteValue(name);
				for(int i = 0 ; i < _mruList.Count ; i++)
					key.SetValue("File" + i, _mruList[i]);
				key.Close();
			}
			catch(Exception)
			{
				;	// the list still works for this session
			}
		}

		void RefreshMenu()
		{
			_mruItem.DropDownItems.Clear();
			for(int i = 0 ; i < _mruList.Count ; i++)
			{
				ToolStripMenuItem item = new ToolStripMenuItem((i + 1).ToString() + " " + GetDisplayName(_mruList[i]));
				item.Tag = _mruList[i];
				item.Click += new EventHandler(mruItem_Click);
				_mruItem.DropDownItems.Add(item);
			}
			_mruItem.Enabled = (_mruList.Count != 0);
		}

		// Keeps the end of the path (the file name) when it is too long
		string GetDisplayName(string file)
		{
			if(file.Length <= _maxDisplayNameLength)
				return file;
			// The kept tail plus the three dots is exactly the limit; with a limit of 40, the last
			// 37 characters follow the dots.
			return "..." + file.Substring(file.Length - _maxDisplayNameLength + 3);
		}

		void mruItem_Click(object sender, EventArgs e)
		{
			_owner.OpenMRUFile((string)((ToolStripItem)sender).Tag);
		}
	}
}
