namespace OLMConverterWizard
{
    /// <summary>
    /// Stand-in for the program's hidden string table. The texts behind the numbers are not
    /// decoded or guessed here: Get returns the number it is given as decimal text, so Get(530)
    /// gives "530".
    /// </summary>
    internal static class StringTable
    {
        public static string Get(int index)
        {
            return index.ToString();
        }
    }
}
