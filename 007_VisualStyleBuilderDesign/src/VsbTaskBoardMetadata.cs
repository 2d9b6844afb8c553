/*
 * Builds a RadTaskBoard preview filled with sample columns and task cards, then registers a
 * metadata tree for the parts a theme can style. CreatePreviewControl sets up columns in different
 * states (highlighted, collapsed, with subtitle) and cards carrying tags, users and subtasks.
 * RegisterChildInfos then reads back the first column and its first card from that preview. It
 * therefore depends on those columns and cards being present in the order CreatePreviewControl
 * adds them.
 */
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.TaskBoard;

namespace VisualStyleBuilder.Design
{
    public class VsbTaskBoardMetadata : VsbGenericControlMetadata<RadTaskBoard>
    {
        public VsbTaskBoardMetadata()
            : base("RadTaskBoard")
        {
        }

        protected override RadTaskBoard CreatePreviewControl()
        {
            var control = new RadTaskBoard();
            control.Size = new Size(900, 450);

            // The two user records are shared: the same instances go onto both fixed cards and
            // onto each card made in the loop below.
            var userInfo = new UserInfo();

            userInfo.FirstName = "Georgi";
            userInfo.LastName = "Stanev";

            var userInfo1 = new UserInfo();

            userInfo1.FirstName = "Ivan";
            userInfo1.LastName = "Ivanov";

            var taskCard = new RadTaskCardElement();

            taskCard.TitleText = "ListView improvements";
            taskCard.DescriptionText = "Research phase";
            taskCard.AccentSettings.Color = Color.Red;

            taskCard.Users.Add(userInfo);
            taskCard.Users.Add(userInfo1);

            var tag1 = new RadTaskCardTagElement();
            tag1.Text = "win-forms";

            var tag2 = new RadTaskCardTagElement();
            tag2.Text = "wpf";

            taskCard.TagElements.Add(tag1);
            taskCard.TagElements.Add(tag2);

            // Three open subtasks plus one marked Completed give the card both subtask states, and
            // the loop cards repeat the same four-subtask pattern.
            taskCard.SubTasks.Add(new SubTask(taskCard));
            taskCard.SubTasks.Add(new SubTask(taskCard));
            taskCard.SubTasks.Add(new SubTask(taskCard));

            var completed = new SubTask(taskCard);
            completed.Completed = true;
            taskCard.SubTasks.Add(completed);

            var taskCard2 = new RadTaskCardElement();

            taskCard2.TitleText = "ListView improvements";
            // The description is built from CRLF-separated lines, so this card gets a multi-line
            // description unlike the one-line text above.
            taskCard2.DescriptionText = "1. ListView \r\n" + "2. Lines\r\n" + "3. Aperture Science\r\n" + "4. Cake is a lie";
            taskCard2.AccentSettings.Color = Color.Yellow;

            taskCard2.Users.Add(userInfo);

            var tag3 = new RadTaskCardTagElement();
            tag3.Text = "win-forms";

            taskCard2.TagElements.Add(tag3);

            // The columns mix header highlight, collapse and subtitle settings, so several header
            // states are on the board at once.
            var column = new RadTaskBoardColumnElement();

            column.Title = "Column1 Highlighted Title";
            column.HeaderElement.IsHighlighted = true;

            column.TaskCardCollection.Add(taskCard);
            column.TaskCardCollection.Add(taskCard2);

            var column1 = new RadTaskBoardColumnElement();
            column1.Title = "Column2 Collapsed";
            column1.IsCollapsed = true;

            var column2 = new RadTaskBoardColumnElement();
            column2.Title = "Column3 Title";
            column2.Subtitle = "Column3 Subtitle";

            var column3 = new RadTaskBoardColumnElement();
            column3.Title = "Column4 Highlighted Collapsed Title";
            column3.HeaderElement.IsHighlighted = true;
            column3.IsCollapsed = true;

            var column4 = new RadTaskBoardColumnElement();
            column4.Title = "Column5 Title";

            // Five identical cards go into column2, making it the fullest column, and it is added
            // first below, which RegisterChildInfos relies on.
            for (int i = 0; i < 5; i++)
            {
                var taskCard1 = new RadTaskCardElement();

                taskCard1.TitleText = "ListView improvements";
                taskCard1.DescriptionText = "Research phase";
                taskCard1.AccentSettings.Color = Color.Red;

                taskCard1.Users.Add(userInfo);
                taskCard1.Users.Add(userInfo1);

                var tag4 = new RadTaskCardTagElement();
                tag4.Text = "win-forms";

                var tag5 = new RadTaskCardTagElement();
                tag5.Text = "wpf";

                taskCard1.TagElements.Add(tag4);
                taskCard1.TagElements.Add(tag5);

                taskCard1.SubTasks.Add(new SubTask(taskCard1));
                taskCard1.SubTasks.Add(new SubTask(taskCard1));
                taskCard1.SubTasks.Add(new SubTask(taskCard1));

                var completed1 = new SubTask(taskCard1);
                completed1.Completed = true;
                taskCard1.SubTasks.Add(completed1);
                column2.TaskCardCollection.Add(taskCard1);
            }

            // Add order sets the column order: column2, column1, column, column3, column4.
            // Columns[0] is therefore column2, which is expanded, has a subtitle and holds the
            // five loop cards.
            control.TaskBoardElement.Columns.Add(column2);
            control.TaskBoardElement.Columns.Add(column1);
            control.TaskBoardElement.Columns.Add(column);
            control.TaskBoardElement.Columns.Add(column3);
            control.TaskBoardElement.Columns.Add(column4);

            return control;
        }

        /// <summary>
        /// Builds the tree by hand from one representative of each part: the board element, its
        /// first column, that column's scroll bar, header and add-card button, the card layout
        /// panel, and the column's first card with its title, description, first tag, first user
        /// and subtasks.
        /// </summary>
        protected override void RegisterChildInfos(RadTaskBoard control)
        {
            var taskBoardMetadata = new VsbItemMetadata(control.TaskBoardElement);
            this.AddChildMetadata(taskBoardMetadata);

            // Columns[0] is column2 because of the add order in CreatePreviewControl, and the
            // direct cast throws if that entry is not a RadTaskBoardColumnElement.
            RadTaskBoardColumnElement columnElement = (RadTaskBoardColumnElement)control.TaskBoardElement.Columns[0];

            var columnMetadata = new VsbItemMetadata(columnElement);
            taskBoardMetadata.AddChildMetadata(columnMetadata);
            // The scroll bar is walked recursively, so its nested parts get entries without being
            // listed one by one.
            columnMetadata.AddItemInfoFromElementRecursive(columnElement.ScrollBar);

            var columnHeaderMetadata = new VsbItemMetadata(columnElement.HeaderElement);
            columnMetadata.AddChildMetadata(columnHeaderMetadata);

            var addCardbuttonMetadata = new VsbItemMetadata(columnElement.AddTaskCardButton);
            columnMetadata.AddChildMetadata(addCardbuttonMetadata);

            var taskCardsStackLayoutPanelMetadata = new VsbElementMetadata(columnElement.TaskCardsLayout);
            taskCardsStackLayoutPanelMetadata.DisplayText = "TaskCardsStackLayoutPanel";
            columnMetadata.AddChildMetadata(taskCardsStackLayoutPanelMetadata);

            // The first card of column2 is the first loop card, which has two tags, two users and
            // four subtasks, so the TagElements[0] and UserElements[0] lookups below have
            // something to find.
            RadTaskCardElement taskCardElement = (columnElement.TaskCardCollection[0] as RadTaskCardElement);

            var taskCardMetadata = new VsbItemMetadata(taskCardElement);
            // The card entry hangs directly under the column entry, beside the layout panel entry
            // rather than beneath it.
            columnMetadata.AddChildMetadata(taskCardMetadata);

            // Title, subtitle and collapse button are attached under the header entry, not under
            // the column.
            var columnHeaderTitleMetadata = new VsbItemMetadata(columnElement.HeaderElement.TitleElement);
            columnHeaderMetadata.AddChildMetadata(columnHeaderTitleMetadata);

            var columnHeaderSubTitleMetadata = new VsbItemMetadata(columnElement.HeaderElement.SubTitleElement);
            columnHeaderMetadata.AddChildMetadata(columnHeaderSubTitleMetadata);

            var columnHeaderCollapseButtonMetadata = new VsbItemMetadata(columnElement.HeaderElement.CollapseButton);
            columnHeaderMetadata.AddChildMetadata(columnHeaderCollapseButtonMetadata);

            var titleMetadata = new VsbItemMetadata(taskCardElement.TitleElement);
            taskCardMetadata.AddChildMetadata(titleMetadata);

            var descriptionMetadata = new VsbItemMetadata(taskCardElement.DescriptionElement);
            taskCardMetadata.AddChildMetadata(descriptionMetadata);

            // Only the first tag and the first user are registered, as representatives of their
            // kind.
            var tagTextMetadata = new VsbItemMetadata(taskCardElement.TagElements[0] as RadTaskCardTagElement);
            taskCardMetadata.AddChildMetadata(tagTextMetadata);

            var userMetadata = new VsbItemMetadata(taskCardElement.UserElements[0] as RadTaskCardUserElement);
            taskCardMetadata.AddChildMetadata(userMetadata);

            var subtaskMetadata = new VsbItemMetadata(taskCardElement.SubTasksElement);
            taskCardMetadata.AddChildMetadata(subtaskMetadata);
        }
    }
}
