namespace NordaDor
{
    /// <summary>
    /// Roles users can have inside of a project
    /// </summary>
    public enum ProjectRole
    {
        /// <summary>
        /// Used in only com calls, Indicates no project role was found
        /// </summary>
        None = -1,
        /// <summary>
        /// can view project and editing permissions
        /// </summary>
        Viewer,
        /// <summary>
        /// can view project and assist in editing
        /// </summary>
        Editor,

        // Higher roles are not always needed:
        /// <summary>
        /// Can view,edit and manually manage memebership (Ban)
        /// </summary>
        CoLeader,
        /// <summary>
        /// can view, edit and manually manage membership (Elect a Co-Leader) 
        /// </summary>
        Leader,
        /// <summary>
        /// Owner of the project, Permanent access
        /// </summary>
        Owner
    }
}
