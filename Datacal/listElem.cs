/*
 * Value types used with list boxes: listElem pairs a numeric id with the text a ListBox displays
 * through ToString, and eListBox pairs a ListBox with a flag.
 */
using System.Windows.Forms;

namespace Datacal
{
    struct listElem
    {
        public uint dwId;
        public string libelle;

        public listElem(uint id, string text)
        {
            dwId = id;
            libelle = string.Copy(text);
        }

        public override string ToString()
        {
            return libelle;
        }

    };


    public struct eListBox
    {
        public ListBox lbox;
        public bool bHasFctSai;

        public eListBox(ListBox lb, bool b)
        {
            lbox = lb;
            bHasFctSai = b;
        }
    };

}
