namespace Obsalin
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public static class App
    {
        /// <summary>The open forms, translated again when the language changes.</summary>
        public static List<Form> TranslateForms = new List<Form>();

        public static void Debug(string message, string category)
        {
            Console.WriteLine(category + ": " + message);
        }
    }
}
