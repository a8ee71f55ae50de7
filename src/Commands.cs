namespace mm
{
    /// <summary>
    /// Base of the command groups (MenuCommands, SurveyCommands, GroundCommands, ...). MasterForm
    /// makes one of each subclass that has a (MasterForm) constructor; a ribbon click or a command
    /// name typed in the prompt line runs the subclass's public parameterless method of that name.
    /// </summary>
    internal abstract class Commands
    {
        protected Commands(MasterForm master)
        {
            Master = master;
        }

        public MasterForm Master { get; }

        /// <summary>
        /// Enables and checks the group's ribbon items; MasterForm calls it when the program is
        /// idle after a command, a selection change or a new drawing.
        /// </summary>
        public virtual void MenuUpdate()
        {
        }

        /// <summary>
        /// Called when the user's selection has changed, before the next MenuUpdate.
        /// </summary>
        public virtual void SelectionChanged()
        {
        }
    }
}
