/*
 * Loads localized strings by id from a resource assembly beside this one, caching the
 * ResourceManager in a static field shared by all calls.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace IxlaBex
{
    public class Label
    {
        public static string Get(string IDS)
        {
            Label lbl = new Label();
            return lbl.get(IDS);
        }

        static private ResourceManager resourceManager;
        private string get(string IDS)
        {
            if (resourceManager == null)
            {
                initResources();
            }

            // GetString returns null for an unknown id rather than throwing. The fallback text,
            // such as "failed to load resourceIDS_X", appears only when the call throws, for
            // example when loading failed and resourceManager is still null.
            try
            {
                return resourceManager.GetString(IDS);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "",
                                      System.Windows.Forms.MessageBoxButtons.OK,
                                      System.Windows.Forms.MessageBoxIcon.Question);
            }
            return "failed to load resource" + IDS;
        }

        /// <summary>
        /// Failures are shown in a message box and leave resourceManager null, so the next lookup
        /// tries loading again.
        /// </summary>
        private void initResources()
        {
            try
            {
                string assLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Base_LPx.dll";
                Assembly ass = System.Reflection.Assembly.UnsafeLoadFrom(assLocation);

                resourceManager = new ResourceManager("Base_LP.Properties.Resources", ass);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "",
                                      System.Windows.Forms.MessageBoxButtons.OK,
                                      System.Windows.Forms.MessageBoxIcon.Question);
            }
        }
    }
}
