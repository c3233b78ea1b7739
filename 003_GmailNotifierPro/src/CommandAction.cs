// A custom command in the item menu: a list of steps (item commands, program commands, running a program).
using System;
using System.Collections.Generic;
using GmailNotifierPro.Properties;

namespace GmailNotifierPro
{
    public enum CommandActionStepType
    {
        MessageCommand,
        GnpCommand,
        ExecuteCommand
    }

    public enum GnpCommandType
    {
        CloseMainWindow
    }

    [Serializable]
    public class CommandActionStep
    {
        public CommandActionStep()
        {
        }

        public CommandActionStep(CommandActionStepType stepType)
        {
            StepType = stepType;
        }

        public CommandActionStepType StepType { get; set; }
        /// <summary>The item commands, for MessageCommand.</summary>
        public Features MessageCommand { get; set; }
        public GnpCommandType GnpCommand { get; set; }
        /// <summary>The program to run, for ExecuteCommand.</summary>
        public string Execute { get; set; }
        /// <summary>Target folder (Move/Copy) or program arguments.</summary>
        public string Parameter { get; set; }
    }

    [Serializable]
    public class CommandAction : CustomAction
    {
        public CommandAction()
        {
            ActionStepList = new List<CommandActionStep>();
        }

        public CommandAction(CommandAction copy) : base(copy)
        {
            ActionStepList = new List<CommandActionStep>(copy.ActionStepList);
        }

        public List<CommandActionStep> ActionStepList { get; set; }

        public override string GetActionName()
        {
            return LStrings.CustomCommand;
        }

        public override CustomAction Clone()
        {
            return new CommandAction(this);
        }
    }
}
