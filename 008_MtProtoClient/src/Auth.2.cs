namespace MtProto.Client
{
  public static partial class Api
  {
    public static partial class Auth
    {
    }
  }
}
