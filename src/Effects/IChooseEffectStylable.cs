/*
 * Declares one contract, Run, which maps a source string to a result string.
 */
namespace QuavaBex.Effects
{
    interface IChooseEffectStylable
    {
        string Run(string source);
    }
}
