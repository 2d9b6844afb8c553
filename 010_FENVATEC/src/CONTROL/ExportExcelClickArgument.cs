using System;

namespace FENVATEC.CONTROL
{
    /// <summary>
    /// Options for a grid spreadsheet export; set Cancel to skip it, and the folder is opened
    /// afterwards unless FolderOpen is false.
    /// </summary>
    public class ExportExcelClickArgument
    {
        /// <summary>
        /// True 일때 Export 실행하지 않는다
        /// </summary>
        public bool Cancel { get; set; } = false;
        /// <summary>
        /// 기본 폴더 
        /// </summary>
        public string InitialDirectory { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.Personal) ?? "";
        /// <summary>
        /// 다이얼로그에 보여줄 기본 파일명
        /// </summary>
        public string FileName { get; set; } = "";
        /// <summary>
        /// True 일때 만들어진 폴더 오픈
        /// </summary>
        public bool FolderOpen { get; set; } = true;
    }
}
