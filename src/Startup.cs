using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

internal static class Startup {
 public static bool IsPolicyDisabled() {
  bool disabled = false;
  try {
   Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Strings.Decrypt(-1814390927));
   if(key != null) {
    try {
     if(key.GetValueKind(Strings.Decrypt(-1814391147)) == Microsoft.Win32.RegistryValueKind.DWord) disabled = Convert.ToUInt32(key.GetValue(Strings.Decrypt(-1814391147))) == 1u;
    } finally {
     key.Close();
    }
   }
  } catch {
   disabled = false;
  }
  return disabled;
 }
 [STAThread]
 private static void Main() {
  bool createdNew = false;
  Mutex mutex = new Mutex(true,Strings.Decrypt(-1814391168),out createdNew);
  if(createdNew) {
   if(!IsPolicyDisabled()) {
    Application.EnableVisualStyles();
    Application.SetCompatibleTextRenderingDefault(false);
    Application.Run(new MainForm());
   } else {
    MessageBox.Show(Strings.Decrypt(-1814391114),Strings.Decrypt(-1814391269),MessageBoxButtons.OK,MessageBoxIcon.Hand);
   }
  }
  mutex.Close();
 }
}
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder","15.0.0.0")]
[DebuggerNonUserCode()]
internal sealed class Resources2 {
 private static ResourceManager resourceManager;
 private static CultureInfo culture;
 internal Resources2() {
 }
 internal static ResourceManager GetResourceManager() {
  if(resourceManager == null) resourceManager = new ResourceManager(Strings.Decrypt(-1814391234),typeof(Resources2).Assembly);
  return resourceManager;
 }
 internal static CultureInfo GetCulture() {
  return culture;
 }
 internal static void SetCulture(CultureInfo value) {
  culture = value;
 }
}
