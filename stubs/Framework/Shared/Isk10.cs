// Stand-in for the in-house framework: role keys the framework itself defines.
namespace Framework.Presentation.Shared.Guids;

public static class Isk10
{
    public const string IdentityDictionary = "{5B0E7C3A-91D4-4F26-8A3E-C7D2F61B4E09}";
}
