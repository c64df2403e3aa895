/*
 * Tests the encrypter's recursive folder walk, the lookup of translated texts, and the change
 * notification of the view model base class. The first two tests work through static members:
 * EncryptionHelper's Path, Encrypt and FilesProcessed, and G.Language. Each test sets that shared
 * state itself before it calls the code under test.
 */
using AbSettings;
using GDesktopFilesEncrypter;
using GDesktopFilesEncrypter.Helper;
using GDesktopFilesEncrypter.ViewModel;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace GDesktopFilesEncrypter.Tests
{
    public class GDesktopFilesEncrypterTests
    {
        [Fact]
        public void The_folder_walk_processes_every_file_of_every_subfolder()
        {
            // Files sit at depths zero, one and two, so the walk must go into nested subfolders to
            // reach all three.
            var root = Directory.CreateTempSubdirectory("encrypter").FullName;
            Directory.CreateDirectory(Path.Combine(root, "sub", "deeper"));
            File.WriteAllText(Path.Combine(root, "a.txt"), "a");
            File.WriteAllText(Path.Combine(root, "sub", "b.txt"), "b");
            File.WriteAllText(Path.Combine(root, "sub", "deeper", "c.txt"), "c");
            var counts = new List<int>();
            // FilesProcessed is a static event, so the handler is removed after the run. The
            // expected 1, 2, 3 means it is raised once per file with the running count.
            EncryptionHelper.FilesProcessed += counts.Add;

            // The folder is handed over wrapped in double quotes, and the test relies on the
            // helper accepting that form.
            EncryptionHelper.Path = "\"" + root + "\"";
            EncryptionHelper.Encrypt = true;
            EncryptionHelper.EncryptOrDecryptFiles();

            EncryptionHelper.FilesProcessed -= counts.Add;
            Assert.Equal(new[] { 1, 2, 3 }, counts);
            Directory.Delete(root, true);
        }

        [Fact]
        public void The_texts_are_german_for_german_and_english_otherwise_unless_the_language_has_them()
        {
            // G.Language is shared static state, and each assignment switches every text that
            // LanguageStrings.Instance returns.
            G.Language = new LanguageInfo { LanguageCultureName = "de-DE" };
            Assert.Equal("Index-Dateien verschlüsseln", LanguageStrings.Instance.ProgramTitle_Encrypt);

            G.Language = new LanguageInfo { LanguageCultureName = "en-US" };
            Assert.Equal("Encrypting Index Files", LanguageStrings.Instance.ProgramTitle_Encrypt);

            // An entry keyed by namespace and property name overrides the built-in text. Encrypted
            // has no entry, so for French it falls back to the English text.
            var french = new LanguageInfo { LanguageCultureName = "fr-FR" };
            french.Entries["GDesktopFilesEncrypter.ProgramTitle_Encrypt"] = "Chiffrement";
            G.Language = french;
            Assert.Equal("Chiffrement", LanguageStrings.Instance.ProgramTitle_Encrypt);
            Assert.Equal("Files encrypted:", LanguageStrings.Instance.Encrypted);
        }

        [Fact]
        public void A_new_model_tells_the_view_which_of_its_values_changed()
        {
            var viewModel = new FolderViewModel(new DirectoryInfo("/a"));
            var changed = new List<string>();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Name is computed from Model and has no setter of its own, so only the base class can
            // report its change.
            viewModel.Model = new DirectoryInfo("/b");

            Assert.Contains(nameof(FolderViewModel.Name), changed);
        }

        private class FolderViewModel : ViewModelBase<DirectoryInfo>
        {
            public FolderViewModel(DirectoryInfo model) : base(model)
            {
            }

            public string Name => Model.Name;
        }
    }
}
