/*
 * Stand-in for the engine's bridge to Android classes, with just what GUIManager.shareText calls:
 * an intent keeps what is set on it, createChooser wraps it, and startActivity with the chooser
 * prints what the phone's share sheet would share. A static field reads as its class and name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        string className;
        Dictionary<string, object> values = new Dictionary<string, object>();

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T Call<T>(string method, params object[] args)
        {
            values[method == "putExtra" ? (string)args[0] : method] = args[args.Length - 1];
            return (T)(object)this;
        }

        public void Call(string method, params object[] args)
        {
            var chooser = (AndroidJavaObject)args[0];
            var intent = (AndroidJavaObject)chooser.values["intent"];
            var extras = intent.values.Where(pair => pair.Key.Contains(".EXTRA_"))
                .Select(pair => pair.Key.Substring(pair.Key.LastIndexOf('.') + 1) + ": " + pair.Value);
            Console.WriteLine(method + " share sheet \"" + chooser.values["title"] + "\", " + string.Join(", ", extras));
        }

        public T GetStatic<T>(string field)
        {
            var name = className + "." + field;
            return (T)(typeof(T) == typeof(string) ? name : (object)new AndroidJavaObject(name));
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            var result = new AndroidJavaObject(className);
            result.values["intent"] = args[0];
            result.values["title"] = args[1];
            return (T)(object)result;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
