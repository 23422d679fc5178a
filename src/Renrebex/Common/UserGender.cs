/*
 * None at 0 is the default, followed by Male and Female.
 */
namespace Renrebex.Common {
    public enum UserGender {
        None,
        Male,
        Female
    }
}
