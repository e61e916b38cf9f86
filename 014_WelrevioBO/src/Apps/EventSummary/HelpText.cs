/*
 * Plain holder for a piece of help text and its kind; a new instance has an empty Text of type
 * TEXT, so Text does not start null.
 */
using System;

using Welrevio.BO;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;


namespace Welrevio.BO.Apps.EventSummary
{
    public class HelpText
    {

        public HelpText()
        {
            this.Text = string.Empty;
            this.Type = HelpTextType.TEXT;
        }

        public string Text { get; set; }
        public HelpTextType Type { get; set; }

    }
}
