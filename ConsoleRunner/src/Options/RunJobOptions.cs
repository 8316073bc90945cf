/*
 * Defines the one required -n/--name argument, matched against each job's Name or ClassName from
 * Settings.xml.
 */
using CommandLine;

namespace ConsoleRunner.Options
{
    [Verb("runjob", HelpText = "Execute specific job by name")]
    public class RunJobOptions
    {
        [Option('n', "name", Required = true, HelpText = "Specify the \"Name\" or \"ClassName\" of job to be ran. All of the settings for job to be ran are taken from Settings.xml file")]
        public string JobName { get; set; }
    }
}
