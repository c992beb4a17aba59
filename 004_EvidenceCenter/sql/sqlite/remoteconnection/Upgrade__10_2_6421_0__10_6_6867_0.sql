UPDATE DbVersion SET Major = 10, Minor = 6, Build = 6867;
