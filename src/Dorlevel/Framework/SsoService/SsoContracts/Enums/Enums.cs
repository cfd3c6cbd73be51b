namespace Dorlevel.Framework.SsoService.SsoContracts.Enums
{
    public enum ResultCodes
    {
        Success,
        Error
    }

    /// <summary>
    /// How a console login is checked; NetUpdate logs in with an SSO user name and password.
    /// </summary>
    public enum LoginType
    {
        SsoUser
    }

    public enum DbOperation
    {
    }
}
