/*
 * Reuses the clear-repository confirmation dialog for removing one item, changing only its title
 * and prompt.
 */
namespace VisualStyleBuilder.Design;

public class DeleteRepositoryItemDialog : ClearRepositoryDialog
{
    public DeleteRepositoryItemDialog()
    {
        Text = "Repository";
        labelPrompt.Text = "Remove repository item?";
    }
}
