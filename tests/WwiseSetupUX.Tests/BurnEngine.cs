using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace WwiseSetupUX.Tests
{
    /// <summary>
    /// Plays Burn, the host program, behind IBootstrapperEngine: holds the bundle's string
    /// variables and records every other call that the bootstrapper application makes.
    /// </summary>
    public class BurnEngine : DispatchProxy
    {
        public readonly Dictionary<string, string> Strings = new Dictionary<string, string>();
        public readonly List<string> Calls = new List<string>();

        /// <summary>
        /// Hands a new engine to the application, as Burn's managed host does.
        /// </summary>
        public static BurnEngine AttachTo(BootstrapperApplication application)
        {
            IBootstrapperEngine burn = Create<IBootstrapperEngine, BurnEngine>();
            object engine = Activator.CreateInstance(typeof(Engine), BindingFlags.NonPublic | BindingFlags.Instance,
                null, new object[] { burn }, null);
            typeof(BootstrapperApplication).GetProperty("Engine").GetSetMethod(true).Invoke(application, new[] { engine });
            return (BurnEngine)burn;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            if ("GetVariableString" != method.Name)
            {
                Calls.Add(string.Join(" ", new[] { method.Name }.Concat(args)));
                return null;
            }
            // GetVariableString(name, buffer, ref length): E_NOTFOUND, E_MOREDATA, or the text.
            string text;
            if (!Strings.TryGetValue((string)args[0], out text))
            {
                return unchecked((int)0x80070490);
            }
            if (IntPtr.Zero == (IntPtr)args[1] || (int)args[2] <= text.Length)
            {
                args[2] = text.Length + 1;
                return unchecked((int)0x800700EA);
            }
            Marshal.Copy((text + "\0").ToCharArray(), 0, (IntPtr)args[1], text.Length + 1);
            args[2] = text.Length;
            return 0;
        }
    }
}
