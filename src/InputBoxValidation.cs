/*
 * Delegate in the global namespace that takes input text and returns a string.
 */
using System.Windows.Forms;

public delegate string InputBoxValidation(string text);
