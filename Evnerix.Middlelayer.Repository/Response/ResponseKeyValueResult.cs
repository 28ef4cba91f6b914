/*
 * Has the same three members and default values as AddUserGroupKeysEnum, declared as a separate
 * type.
 */
namespace Evnerix.Middlelayer.Repository.Response {
  public enum ResponseKeyValueResult
  {
    Failed,
    Successful,
    KeyHasExist
  }
}
