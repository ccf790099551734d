/*
 * Parameterless delegate whose bool answer carries the yes-or-no choice its name describes.
 */
namespace MelveTor.Data
{
    public delegate bool UseTransactionScopeWhenSaving();
}
