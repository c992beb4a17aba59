UPDATE DbVersion SET Major = 10, Minor = 0, Build = 5019;
