namespace Fennetor.Base.Db
{
    /// <summary>
    /// The table that binds user groups to roles (one row per group and RoleId).
    /// </summary>
    public static class BindGroupDM
    {
        public const string TableName = "BindGroup";
    }

    /// <summary>
    /// The table that binds users to roles (one row per user and RoleId).
    /// </summary>
    public static class BindUserDM
    {
        public const string TableName = "BindUser";
    }
}
