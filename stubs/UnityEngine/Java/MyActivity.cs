// A stand-in for the Java class com.example.myapp.MyActivity, the companion diary app's side of
// the bridge: it takes each record in, keeps it, and prints it.
using System;
using System.Collections.Generic;

namespace com.example.myapp
{
    public record DiaryRecord(string type, int value, int time, string comment, string package);

    public class MyActivity
    {
        static readonly MyActivity theInstance = new MyActivity();

        /// <summary>Every record received, oldest first.</summary>
        public static readonly List<DiaryRecord> received = new List<DiaryRecord>();

        object context;

        public static MyActivity instance() => theInstance;

        public void setContext(object context) => this.context = context;

        public void sendIntent(string type, int value, int time, string comment, string package)
        {
            received.Add(new DiaryRecord(type, value, time, comment, package));
            Console.WriteLine("Diary app received: " + type + " " + value + " " + time + " " + comment + " " + package);
        }
    }
}
