/*
 * Serializable set of popup layout settings: text layouts for six displayed fields, control
 * layouts for five buttons, and the popup size. Clone builds a copy from each nested setting's own
 * Clone.
 */
using System;






namespace GmailNotifierPro

{
    [Serializable()]
    public class PopupLayoutSettings

    {
        public TextLayoutSettings AccountDesc;
        public TextLayoutSettings From;
        public TextLayoutSettings Subject;
        public TextLayoutSettings Summary;
        public TextLayoutSettings Position;
        public TextLayoutSettings Date;
        public ControlLayoutSettings BtnPrev;
        public ControlLayoutSettings BtnNext;
        public ControlLayoutSettings BtnMove;
        public ControlLayoutSettings BtnClose;
        public ControlLayoutSettings BtnAction;
        public System.Drawing.Size Size;

        /// <summary>
        /// Calls Clone on each of the eleven layout fields, so none of them may be null; a null
        /// field makes this throw NullReferenceException.
        /// </summary>
        public PopupLayoutSettings Clone()
        {
            var clone = new PopupLayoutSettings();
            clone.AccountDesc = this.AccountDesc.Clone();
            clone.From = this.From.Clone();
            clone.Subject = this.Subject.Clone();
            clone.Summary = this.Summary.Clone();
            clone.Position = this.Position.Clone();
            clone.Date = this.Date.Clone();
            clone.BtnPrev = this.BtnPrev.Clone();
            clone.BtnNext = this.BtnNext.Clone();
            clone.BtnMove = this.BtnMove.Clone();
            clone.BtnClose = this.BtnClose.Clone();
            clone.BtnAction = this.BtnAction.Clone();
            // Size is a struct, so this assignment copies the value.
            clone.Size = this.Size;
            return clone;
        }
    }
}
