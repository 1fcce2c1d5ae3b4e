using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Tool.Models
{
    public enum ValueType
    {
        Custom = 0,
        Template = 1,
    }

    /// <summary>One choosable character class: control name, caption and regex code.</summary>
    public class CharItem
    {
        public CharItem(string name, string text, string code)
        {
            Name = name;
            Text = text;
            Code = code;
        }

        public string Name { get; set; }

        public string Text { get; set; }

        public string Code { get; set; }
    }

    public class RadioSelection
    {
        public string Name { get; set; }
    }

    public class CheckSelection
    {
        public List<CharItem> Chars { get; set; }

        public string OtherChars { get; set; }

        public bool Negated { get; set; }
    }

    /// <summary>The character part of a rule: 1 a built-in class (RadioSelection), 2 a custom set (CheckSelection).</summary>
    public class Echar
    {
        public int Select { get; set; }

        public object Selection { get; set; }

        public string Code { get; set; }
    }

    /// <summary>The length part of a rule: the chosen option, its bounds and the lazy flag.</summary>
    public class Elong
    {
        public int Select { get; set; }

        public string From { get; set; }

        public string To { get; set; }

        public bool Less { get; set; }

        public string Code { get; set; }
    }

    /// <summary>One part of a pattern: its code and descriptions.</summary>
    public class CombinedValue
    {
        public Guid Guid { get; set; }

        public ValueType Type { get; set; }

        public string Code { get; set; }

        public string CharDesc { get; set; }

        public string LongDesc { get; set; }

        public string SimDesc { get; set; }

        public Echar Echar { get; set; }

        public Elong Elong { get; set; }
    }

    /// <summary>What the part editor works on: the part (null for a new one) and where the result goes.</summary>
    public class PatternModel
    {
        public CombinedValue Model { get; set; }

        public Action<CombinedValue> Action { get; set; }

        /// <summary>Whether the part's code is wrapped in a group.</summary>
        public bool Grouped { get; set; }
    }

    /// <summary>The 删除代码 page's link to the regex tools: patterns to test and where a built one goes.</summary>
    public class CleanupModel
    {
        public List<string> Patterns { get; set; }

        public Action<string> Apply { get; set; }
    }

    /// <summary>What SetTitle needs: the save button and the model being edited.</summary>
    public class TitleDescriptor
    {
        public Button Btn { get; set; }

        public PatternModel Pattern { get; set; }
    }
}
