/*
 * Names two kinds of trial limit: elapsed days and runtime minutes.
 */
namespace Licensing
{
    enum TrialLimitKind
    {
        Trial_Days,
        Runtime_Minutes
    }
}
