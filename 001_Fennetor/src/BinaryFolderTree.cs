/*
 * Builds a binary tree of nested directories numbered in heap order, so FolderN holds Folder(2N)
 * and Folder(2N+1), and deletes directory trees. BuildFolderTree turns a folder count into a level
 * count for the recursive CreateFolderLevel, which numbers folders through BranchToNumber.
 */
using System;

using System.IO;

public sealed class BinaryFolderTree
{
    [NonSerialized]
    internal string Note;

    /// <summary>
    /// Reads branch as binary after appending a zero, giving twice its value: "1" becomes "10",
    /// which is 2.
    /// </summary>
    private static int BranchToNumber(string branch)
    {
        branch += "0";
        int number = 0;
        int power = 0;
        for (int index = branch.Length - 1; index >= 0; index--)
        {
            if (branch[index] == '1')
            {
                number += (int)Math.Pow(2.0, (double)power);
            }
            power++;
        }
        return number;
    }

    private static void CreateFolderLevel(string parentPath, int fileCount, int level, int depth, string branch)
    {
        if (level != depth)
        {
            // At level 2 with branch "1", 4 + 2 = 6, so Folder6 and Folder7 are made.
            int num = (int)Math.Pow(2.0, (double)level) + BinaryFolderTree.BranchToNumber(branch);
            // The root level makes a single Folder1, not a pair.
            if (level == 0)
            {
                string text = Path.Combine(parentPath, "Folder" + num.ToString());
                Directory.CreateDirectory(text);
                BinaryFolderTree.CreateFolderLevel(text, fileCount, level + 1, depth, string.Empty);
                return;
            }
            string leftPath = Path.Combine(parentPath, "Folder" + num.ToString());
            num++;
            string rightPath = Path.Combine(parentPath, "Folder" + num.ToString());
            Directory.CreateDirectory(leftPath);
            Directory.CreateDirectory(rightPath);
            BinaryFolderTree.CreateFolderLevel(leftPath, fileCount, level + 1, depth, branch + "0");
            BinaryFolderTree.CreateFolderLevel(rightPath, fileCount, level + 1, depth, branch + "1");
        }
    }

    public static void BuildFolderTree(string rootPath, int folderCount, int fileCount)
    {
        // 8 folders gives log2 8 = 3, so 4 levels and 15 folders.
        int num = (int)Math.Round(Math.Log((double)folderCount, 2.0)) + 1;
        BinaryFolderTree.CreateFolderLevel(rootPath, fileCount, 0, num, string.Empty);
    }

    public static void ClearDirectory(string path)
    {
        DirectoryInfo directoryInfo = new DirectoryInfo(path);
        // A missing path is skipped rather than throwing.
        if (directoryInfo.Exists)
        {
            directoryInfo.Delete(true);
        }
    }
}
