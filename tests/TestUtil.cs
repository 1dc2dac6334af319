using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using AoipInstrLib;

namespace Datacal.Tests
{
    // Outils communs aux tests : prépare DatacalApp comme le fait Main, et répond aux boîtes modales
    public static class TestUtil
    {
        // Ce que Main initialise avant d'ouvrir la fenêtre principale (sans la licence ni Application.Run)
        public static void InitApp()
        {
            // La boîte d'enregistrement de Mono retombe sur le Bureau quand son dernier dossier (celui d'un test) est effacé
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            if (DatacalApp.ResourceFile != null)
                return;
            Set("_resourceFile", new ResourceManager("Datacal.Resource", typeof(DatacalApp).Assembly));
            DatacalApp.DocumentsList = new List<DatacalDoc>();
            Set("dLicence", new DatacalLic());
            Set("_title", "Datacal");
            Set("_companyName", "DORTALIX");
            Set("_docFileToOpen", "");
            Set("_helpFile", Path.Combine(LicTempTests.BinDir, "DatacalEn.chm"));
            List<DatacalApp.InstrType> list = new List<DatacalApp.InstrType>();
            string[] titles = { "Calys 150", "Calys 100", "Calys 75", "TC 6621", "TC 6622", "TM 6602", "TM 6612", "TM 6630", "Calys 60IS, 80IS, 120IS", "Calys 1000", "Calys 1200", "Calys 1500" };
            string[] idents = { "CALYS 150 !1500", "CALYS 100 !1000", "CALYS 75", "TC 6621", "TC 6622", "TM 6602", "TM 6612", "TM 6630", "3925 3926 3120", "CALYS 1000", "CALYS 1200", "CALYS 1500" };
            for (int i = 0; i < titles.Length; i++)
            {
                DatacalApp.InstrType it = new DatacalApp.InstrType();
                it.Title = titles[i];
                it.Identity = idents[i];
                it.Model = (eInstrumentModel)i;
                list.Add(it);
            }
            Set("_instrTypeList", list);
            DatacalApp.HKEY_USER_REGISTRY_PATH = @"Software\DORTALIX\Datacal";
            DatacalApp.HKEY_LMACHINE_REGISTRY_PATH = @"Software\DORTALIX\Datacal";
        }

        public static void Set(string field, object value)
        {
            typeof(DatacalApp).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }

        // Champ privé / méthode privée (gestionnaire d'événement) d'un objet du programme
        public static object Get(object o, string field)
        {
            return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "datacal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    // Répond aux boîtes modales ouvertes par le code testé : un Timer WinForms continue de tourner dans la
    // boucle modale ; à chaque tic, la réponse suivante est appliquée à la boîte modale visible la plus récente.
    // Une réponse retourne false tant que la boîte n'est pas celle attendue.
    public class ModalAnswers : IDisposable
    {
        readonly Timer timer = new Timer();
        readonly Queue<Func<Form, bool>> answers;
        public readonly List<string> Captions = new List<string>();

        public ModalAnswers(params Func<Form, bool>[] list)
        {
            answers = new Queue<Func<Form, bool>>(list);
            timer.Interval = 150;
            timer.Tick += delegate
            {
                Form top = null;
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && f.Modal)
                        top = f;
                if (top != null && answers.Count > 0 && answers.Peek()(top))
                {
                    Captions.Add(top.Text);
                    answers.Dequeue();
                }
            };
            timer.Start();
        }

        public int Pending { get { return answers.Count; } }

        // Ferme la boîte avec le résultat donné
        public static Func<Form, bool> Close(DialogResult result)
        {
            return delegate(Form f) { f.DialogResult = result; return true; };
        }

        // Une boîte de message, pas la boîte d'attente qui se ferme d'elle-même
        public static Func<Form, bool> Box(DialogResult result)
        {
            return f => !(f is FrmProgressing) && Close(result)(f);
        }

        // Applique une action à une boîte d'un type donné, puis la ferme avec le résultat donné
        public static Func<Form, bool> On<T>(Action<T> fill, DialogResult result) where T : Form
        {
            return delegate(Form f)
            {
                if (!(f is T))
                    return false;
                if (fill != null)
                    fill((T)f);
                f.DialogResult = result;
                return true;
            };
        }

        // Remplit le nom de fichier d'une boîte fichier (Mono) et la valide ; la boîte est d'abord placée dans le
        // dossier du fichier, car Mono refuse la validation quand le dernier dossier retenu a été effacé
        public static Func<Form, bool> FileDialog(string path)
        {
            return delegate(Form f)
            {
                if (f.AcceptButton == null || f.GetType().Name != "DialogForm")
                    return false;
                foreach (Control c in f.Controls)
                    if (c.GetType().Name == "MWFFileView")
                        c.GetType().GetMethod("ChangeDirectory", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                            new Type[] { typeof(object), typeof(string) }, null).Invoke(c, new object[] { null, Path.GetDirectoryName(path) });
                    else if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                        c.Text = path;
                ((Button)f.AcceptButton).PerformClick();
                return true;
            };
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
