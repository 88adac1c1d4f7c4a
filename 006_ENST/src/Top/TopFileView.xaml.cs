/*
 * Handles the two buttons of this view: loading a file through FileManager and saving through
 * FileManager. Each handler maps the returned ENSTError code to an alert dialog, and a cancelled
 * file operation shows nothing. After a load attempt, the main view is found by name through the
 * parent and refreshed before any dialog appears. A save is refused with an error dialog unless
 * the selected setting data has a binary, and a one-time notice is shown before the first save
 * attempt.
 */
using CommunityToolkit.Maui.Storage;
using System.Text.Json;
using System;

namespace ENST.Top;

public partial class TopFileView : ContentView
{
    /// <summary>
    /// Cleared after the notice is shown once, so later saves from this same view instance skip it.
    /// </summary>
    bool isShowAlertMsg = true;

    public TopFileView()
	{
		InitializeComponent();
    }

    async void OnReadFromFile(object sender, EventArgs e)
    {
        ENSTError error = await FileManager.ReadFromFile();

        // The refresh runs for every outcome, including cancel and failure, before the result
        // dialog is shown.
        TopMainView mainView = this.Parent.FindByName<TopMainView>("TopMainViewInstance");
        mainView.UpdateView();

        // Only OK and same-data get their own messages; every code other than cancel falls to the
        // generic read-error dialog.
        switch (error.ErrorCode)
        {
            case ENSTError.ERROR_CODE.ENST_ERROR_OK:
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.TopFile_Button_Open_NWST_File, ENST.Resources.COMMON_Msg_Success, ENST.Resources.COMMON_Button_OK);
                break;
            case ENSTError.ERROR_CODE.ENST_ERROR_FILE_ALREADY_EXIST_SAME_DATA:
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.TopFile_Button_Open_NWST_File, ENST.Resources.TopFile_Msg_AlreadyRegisterd, ENST.Resources.COMMON_Button_OK);
                break;
            case ENSTError.ERROR_CODE.ENST_ERROR_FILE_CANCEL:
                //nop
                break;
            default:
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.TopFile_Button_Open_NWST_File, ENST.Resources.TopFile_Msg_ReadFileErr, ENST.Resources.COMMON_Button_OK);
                break;
        }
    }

    async void OnWriteToFile(object sender, EventArgs e)
    {
        SettingData? selectedData = DataManager.Instance.SettingDataStore.SelectedData;
        // Null either when nothing is selected or when the selection has no binary; both cases
        // show the write-error dialog and return without calling WriteToFile.
        byte[]? writedata = selectedData?.Binary;

        // ファイル保存
        if (writedata == null)
        {
            await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.TopFile_Button_Save_NWST_File, ENST.Resources.TopFile_Msg_FileWriteError, ENST.Resources.COMMON_Button_OK);
            return;
        }
        else
        {
            if(isShowAlertMsg)
            {
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.TopFile_Button_Save_NWST_File, ENST.Resources.FileManager_Seve_NameLength_Alert, ENST.Resources.COMMON_Button_OK);
                isShowAlertMsg = false;
            }
            
            // WriteToFile takes no arguments, so the check above only decides whether the call is
            // made at all.
            ENSTError error = await FileManager.WriteToFile();

            // A permission error gets a dedicated message; other failures share the generic
            // write-error text.
            switch (error.ErrorCode)
            {
                case ENSTError.ERROR_CODE.ENST_ERROR_OK:
                    await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.TopFile_Button_Save_NWST_File, ENST.Resources.COMMON_Msg_Success, ENST.Resources.COMMON_Button_OK);
                    break;
                case ENSTError.ERROR_CODE.ENST_ERROR_FILE_PERMISSION_ERROR:
                    await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.TopFile_Button_Save_NWST_File, ENST.Resources.TopFile_Msg_FileWriteError_Permission, ENST.Resources.COMMON_Button_OK);
                    break;
                case ENSTError.ERROR_CODE.ENST_ERROR_FILE_CANCEL:
                    //nop
                    break;
                default:
                    await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.TopFile_Button_Save_NWST_File, ENST.Resources.TopFile_Msg_FileWriteError, ENST.Resources.COMMON_Button_OK);
                    break;
            }
            
        }
    }
}
